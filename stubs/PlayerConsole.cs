// Stand-in for Unity's player loop and the phone's screen: reads the player's commands, one a line,
// runs the frames and prints what the screen shows. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Commands: click NAME [N], toggle NAME [N], key KEY, wait SECONDS, show, quit. NAME is an
    /// object's name or the end of its path; N picks the Nth of several (from 1). Each command but
    /// show and quit runs one frame after it.
    /// </summary>
    public static class PlayerConsole
    {
        /// <summary>
        /// Starts an empty scene, as a new start of the program would: no objects, time at 0, saved
        /// settings read again from their file.
        /// </summary>
        public static void NewScene()
        {
            Scene.roots.Clear();
            Scene.routines.Clear();
            Scene.loaded = false;
            Time.timeScale = 1;
            Time.time = 0;
            Input.down.Clear();
            AudioSource.played.Clear();
            Application.quitting = false;
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Loads the scene on the first call, then plays the commands until the input ends or the
        /// game quits; saved settings are written at the end.
        /// </summary>
        public static void Run(TextReader input)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            if (!Scene.loaded)
                Scene.Load();
            string line;
            while (!Application.quitting && (line = input.ReadLine()) != null)
            {
                string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 0)
                    continue;
                switch (w[0])
                {
                    case "click":
                        Button button = Find<Button>(w);
                        if (button != null && button.interactable)
                            Scene.Guard(button.onClick.Invoke);
                        Scene.Frame();
                        break;
                    case "toggle":
                        Toggle toggle = Find<Toggle>(w);
                        if (toggle != null && toggle.interactable)
                            Scene.Guard(() => toggle.isOn = !toggle.isOn);
                        Scene.Frame();
                        break;
                    case "key":
                        Input.down.Add(Enum.Parse<KeyCode>(w[1], true));
                        Scene.Frame();
                        break;
                    case "wait":
                        for (int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0 && !Application.quitting; i--)
                            Scene.Frame();
                        break;
                    case "show":
                        Show();
                        break;
                    case "quit":
                        Application.Quit();
                        break;
                    default:
                        Console.WriteLine("unknown command: " + line);
                        break;
                }
            }
            PlayerPrefs.Save();
        }

        static T Find<T>(string[] w) where T : Component
        {
            int n = w.Length > 2 ? int.Parse(w[2]) : 1;
            List<T> found = Scene.All()
                .Where(g => g.activeInHierarchy && g.GetComponent<T>() != null)
                .Where(g => Scene.Path(g) == w[1] || Scene.Path(g).EndsWith("/" + w[1]))
                .Select(g => g.GetComponent<T>()).ToList();
            if (found.Count >= n)
                return found[n - 1];
            Console.WriteLine("no " + typeof(T).Name.ToLower() + " " + w[1] + (n > 1 ? " " + n : ""));
            return null;
        }

        /// <summary>
        /// Every active object that shows something, then the sounds played since the last show.
        /// </summary>
        static void Show()
        {
            foreach (GameObject g in Scene.All().Where(g => g.activeInHierarchy))
            {
                string shown = string.Join(" ", g.components.Select(c => c.Shown()).Where(s => s != null));
                if (shown != "")
                    Console.WriteLine(Scene.Path(g) + ": " + shown);
            }
            foreach (string sound in AudioSource.played)
                Console.WriteLine("sound: " + sound);
            AudioSource.played.Clear();
        }
    }
}
