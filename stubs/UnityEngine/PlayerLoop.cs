// Stand-in for the Unity engine's player loop, which play/ drives: it starts a scene, runs its
// frames and resumes coroutines, and shows what a player would see and hear as lines of text.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<(IEnumerator routine, double resumeAt)> waiting = new List<(IEnumerator, double)>();
        private static double now;
        private static TextWriter output = TextWriter.Null;

        public static int errors { get; private set; }

        // A fresh scene, with no objects, coroutines or scene asked for, and PlayerPrefs read anew.
        public static void NewScene(string prefsFile, TextWriter shown)
        {
            objects.Clear();
            waiting.Clear();
            now = 0;
            errors = 0;
            output = shown;
            Time.deltaTime = 0;
            SceneManager.requestedScene = null;
            PlayerPrefs.Load(prefsFile);
        }

        // As a scene starts: Awake on every script, then Start, all before the first frame.
        public static void Begin()
        {
            Call("Awake");
            Call("Start");
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Call("Update");
            foreach (var due in waiting.Where(entry => entry.resumeAt <= now).ToList())
            {
                waiting.Remove(due);
                Resume(due.routine);
            }
        }

        // Runs a coroutine to its next yield; a WaitForSeconds puts it off by that much game time.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                waiting.Add((routine, now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        private static void Call(string methodName)
        {
            var scripts = objects.Where(found => found.activeSelf)
                .SelectMany(found => found.Components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
            {
                Call(script, methodName, new object[0]);
            }
        }

        // Calls the script's method of that name that takes these arguments, if it has one, and
        // tells whether it had. A fault in the script surfaces as itself, not wrapped by reflection.
        internal static bool Call(MonoBehaviour script, string methodName, object[] arguments)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, Members, null,
                arguments.Select(argument => argument.GetType()).ToArray(), null);
            try
            {
                method?.Invoke(script, arguments);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return method != null;
        }

        internal static void Show(string line) => output.WriteLine(line);

        public static void Error(string line)
        {
            errors++;
            Show("error: " + line);
        }
    }
}
