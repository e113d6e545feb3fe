// Stand-in for Unity's sprites, audio, camera and Animator. Not Unity's code; nothing is drawn or
// heard: sprites and clips are named placeholders, and the console's show tells what is on screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        internal override string Shown()
        {
            if (sprite == null)
                return null;
            return sprite.name + (color.a < 1 ? " alpha=" + color.a.ToString("0.##") : "");
        }
    }

    /// <summary>
    /// Screen and world share one space.
    /// </summary>
    public class Camera : Component
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    /// <summary>
    /// Records what it plays, for the console's show; a looping source is music.
    /// </summary>
    public class AudioSource : Component
    {
        internal static readonly List<string> played = new List<string>();
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip.name + (mute ? " (muted)" : ""));
        }

        internal override string Shown()
        {
            if (!loop)
                return null;
            return "music=" + clip.name + (mute ? " muted" : "") + (pitch != 1 ? " pitch=" + pitch : "");
        }
    }

    /// <summary>
    /// A list of (seconds, method name) events.
    /// </summary>
    public class AnimationClip : Object
    {
        public List<(float time, string function)> events = new List<(float, string)>();
    }

    /// <summary>
    /// Holds the clip played on enable and one clip per bool parameter.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip onEnable;
        public Dictionary<string, AnimationClip> boolClips = new Dictionary<string, AnimationClip>();
    }

    /// <summary>
    /// Plays a clip in unscaled time and sends each event's method to its own GameObject as the
    /// clip passes it. Disabling resets it.
    /// </summary>
    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly HashSet<string> bools = new HashSet<string>();
        AnimationClip clip;
        float clipTime;

        public void SetBool(string name, bool value)
        {
            if (!value)
                bools.Remove(name);
            else if (bools.Add(name) && runtimeAnimatorController.boolClips.TryGetValue(name, out AnimationClip c))
                Play(c);
        }

        void OnEnable()
        {
            Play(runtimeAnimatorController?.onEnable);
        }

        void OnDisable()
        {
            bools.Clear();
            clip = null;
        }

        void Play(AnimationClip c)
        {
            clip = c;
            clipTime = 0;
        }

        void Update()
        {
            AnimationClip playing = clip;
            if (playing == null)
                return;
            float from = clipTime;
            clipTime += 1f / 60;
            foreach ((float time, string function) in playing.events)
                if (time >= from && time < clipTime && clip == playing)
                    gameObject.SendMessage(function);
        }

        internal override string Shown()
        {
            return runtimeAnimatorController == null ? null : "anim=" + runtimeAnimatorController.name;
        }
    }
}
