// Stand-in for Unity's UnityEngine core: objects, components and their lifecycle. Not Unity's code;
// only what the game's scripts and its start call, so that they run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object, component and scene model so the game's scripts run without the
    /// engine: GameObjects and their components live in one scene of root trees, Scene calls
    /// lifecycle methods by name in Unity's order (Awake, OnEnable, Start, Update, OnDisable),
    /// steps coroutines by scaled frame time, and copies whole object trees for Instantiate.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Scene.Instantiate(original, position, rotation, parent);
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys at the end of the frame and, for a component, removes
            // only that component, this stub at once detaches and disables the whole GameObject,
            // and no OnDestroy is called.
            Scene.Destroy((obj as GameObject) ?? ((Component)obj).gameObject);
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform; this stub gives it a RectTransform.
            transform = AddComponent<RectTransform>();
            Scene.roots.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls OnEnable / OnDisable on every object below whose activeInHierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            List<GameObject> wasActive = value ? null : Scene.Tree(this).Where(g => g.activeInHierarchy).ToList();
            activeSelf = value;
            if (!Scene.loaded)
                return;
            if (value)
                Scene.Enable(this);
            else
                Scene.Disable(wasActive);
        }

        public void SendMessage(string methodName)
        {
            // A method that no component has is passed over silently here, while Unity's
            // SendMessage logs an error by default.
            foreach (Component c in components.ToArray())
                Scene.Call(c, methodName);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Scene.All().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool awoken, live, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// What the console's show prints for this component, or null.
        /// </summary>
        internal virtual string Shown()
        {
            return null;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            else
                Scene.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            else
                Scene.roots.Add(gameObject);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Scene.Resume(new Scene.Routine { owner = this, steps = routine });
        }
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The one scene: its root objects, Unity's lifecycle order, coroutines and the frame.
    /// </summary>
    internal static class Scene
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static bool loaded;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));
        }

        internal static List<GameObject> All()
        {
            return roots.ToArray().SelectMany(Tree).ToList();
        }

        internal static string Path(GameObject g)
        {
            return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
        }

        /// <summary>
        /// Calls a lifecycle or message method by name, public or private; an exception is printed
        /// and the frame goes on, as in Unity.
        /// </summary>
        internal static void Call(object target, string method)
        {
            (Type, string) key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null)
                Guard(() => m.Invoke(target, null));
        }

        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        internal static void Enable(GameObject root)
        {
            foreach (GameObject g in Tree(root).ToList())
                foreach (Component c in g.components.ToArray())
                {
                    if (c.live || !g.activeInHierarchy)
                        continue;
                    if (!c.awoken)
                    {
                        c.awoken = true;
                        Call(c, "Awake");
                        if (!g.activeInHierarchy)
                            continue;
                    }
                    c.live = true;
                    Call(c, "OnEnable");
                }
        }

        internal static void Disable(List<GameObject> objects)
        {
            foreach (GameObject g in objects)
                foreach (Component c in g.components.ToArray())
                    if (c.live && !g.activeInHierarchy)
                    {
                        c.live = false;
                        Call(c, "OnDisable");
                    }
        }

        internal static void Load()
        {
            loaded = true;
            foreach (GameObject root in roots.ToArray())
                Enable(root);
            Frame();
        }

        /// <summary>
        /// One frame: Start for components not started yet, Update, then coroutines.
        /// </summary>
        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            List<Component> live = All().SelectMany(g => g.components).Where(c => c.live).ToList();
            foreach (Component c in live)
                if (c.live && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            foreach (Component c in live)
                if (c.live && c.started)
                    Call(c, "Update");
            foreach (Routine r in routines.ToArray())
                if (!r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (Time.time >= r.resumeAt)
                    Resume(r);
            Input.down.Clear();
        }

        internal static void Resume(Routine r)
        {
            bool more = false;
            Guard(() => more = r.steps.MoveNext());
            routines.Remove(r);
            if (!more)
                return;
            r.resumeAt = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        /// <summary>
        /// Copies the object with its children and components; fields that pointed into the
        /// original point into the copy, and button listeners on its components follow them.
        /// </summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject source = (original as GameObject) ?? ((Component)original).gameObject;
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(c, mapped);
                        else if (value is UnityEvent e)
                            f.SetValue(c, e.Remap(map));
                    }
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (loaded)
                Enable(copy);
            return map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            g.transform.localScale = source.transform.localScale;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component k = (Component)c.Copy();
                k.gameObject = g;
                k.awoken = k.live = k.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.SetParent(g.transform);
            return g;
        }

        internal static void Destroy(GameObject g)
        {
            List<GameObject> wasActive = Tree(g).Where(o => o.activeInHierarchy).ToList();
            g.transform.SetParent(null);
            roots.Remove(g);
            g.activeSelf = false;
            Disable(wasActive);
        }
    }
}
