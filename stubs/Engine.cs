// Stand-in for the game engine (UnityEngine), not the engine: the frame that runs the scripts, their
// messages and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double until;
        }

        /// <summary>Every object of the scene, prefabs and children included, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static long frames;
        static double time => frames * (double)Time.deltaTime;

        /// <summary>One frame of 0.02 s of game time.</summary>
        public static void Frame()
        {
            frames++;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started))
                Call(script, "FixedUpdate");
            Physics.Step();
            foreach (var script in Scripts().Where(s => s.started))
                Call(script, "Update");
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (time >= routine.until - 1e-6)
                    Resume(routine);
            }
            Input.EndFrame();
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.steps.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
            }
            if (more)
                routine.until = time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            else
                routines.Remove(routine);
        }

        /// <summary>Calls a message by name on every script of the object, public or not.</summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Call(script, message, argument);
        }

        static void Call(MonoBehaviour script, string message, object argument = null)
        {
            var method = script.GetType().GetMethod(message, Any);
            if (method == null || script.destroyed || !script.gameObject.activeInHierarchy)
                return;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        // As in the engine, an exception from a script is printed and the frame goes on.
        public static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
