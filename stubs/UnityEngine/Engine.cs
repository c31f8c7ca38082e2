// Stand-in for the game engine (not the engine itself): the host that loads scenes and runs the
// frame loop in the engine's order, calling each script's messages by name, and prints what a
// player would see or hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Audio;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time that one frame takes.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>Where the lines a player would see or hear go.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>The scenes by name: each builds its objects when loaded.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        public static bool quit;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static GameObject hovered;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void Print(string line) => Out.WriteLine(line);

        public static string Format(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        /// <summary>Starts afresh on the scene: no input held, the mixer at no snapshot.</summary>
        public static void Begin(string scene)
        {
            quit = false;
            Input.EndFrame();
            Input.button = false;
            Input.mousePosition = new Vector3(0, 0, 0);
            AudioMixerSnapshot.current = null;
            Load(scene);
        }

        static void Load(string scene)
        {
            pending = null;
            objects.Clear();
            hovered = null;
            Print($"scene {scene}");
            Scenes[scene]();
        }

        /// <summary>The object of the current scene with that name, shown or hidden, or none.</summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.active).SelectMany(o => o.GetComponents<T>());

        /// <summary>One frame: Start, physics, pointer messages, Update, animators, LateUpdate.</summary>
        public static void Frame()
        {
            var scripts = Active<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            Physics2D.Step(FrameTime);
            var under = Physics2D.Raycast(Input.mousePosition, new Vector2(0, 0), Mathf.Infinity).collider?.gameObject;
            if (under != hovered)
            {
                if (hovered != null) Send(hovered, "OnMouseExit");
                if (under != null) Send(under, "OnMouseEnter");
                hovered = under;
            }
            if (under != null) Send(under, "OnMouseOver");
            foreach (var script in scripts) Call(script, "Update");
            foreach (var animator in Active<Animator>().ToList()) animator.Transitions();
            foreach (var script in scripts) Call(script, "LateUpdate");
            Input.EndFrame();
            if (pending != null && !quit) Load(pending);
        }

        /// <summary>Sends the message to each script on the object.</summary>
        internal static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>()) Call(script, message, args);
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // As the engine does, a script's exception is logged and the frame goes on.
                Print($"log {e.InnerException.GetType().Name} in {key.Item1.Name}.{message}: {e.InnerException.Message}");
            }
        }
    }
}
