// Stands in for the Unity engine: scripts, their Start and coroutines, on a clock that only the host moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Clock.Resume(routine);
        }

        /// <summary>Runs the script's Start, if it has one; an IEnumerator Start runs as a coroutine.</summary>
        internal void RunStart()
        {
            MethodInfo start = GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object routine = start == null ? null : start.Invoke(this, null);
            if (routine is IEnumerator)
            {
                StartCoroutine((IEnumerator)routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The coroutine clock, in whole milliseconds so that waits typed by the player meet the
    /// scripts' float delays exactly. Only the host moves it on, with Wait.
    /// </summary>
    public static class Clock
    {
        private static long now, order;
        private static int loads;
        private static readonly List<(long due, long order, IEnumerator routine)> waiting = new List<(long, long, IEnumerator)>();

        private static long Milliseconds(double seconds)
        {
            return (long)Math.Round(seconds * 1000);
        }

        /// <summary>Runs the routine up to its next yield and books its next turn.</summary>
        internal static void Resume(IEnumerator routine)
        {
            int load = loads;
            if (!routine.MoveNext() || load != loads)
            {
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            waiting.Add((now + (wait == null ? 0 : Milliseconds(wait.seconds)), order++, routine));
        }

        /// <summary>A scene load ends the old scene's coroutines.</summary>
        internal static void EndAll()
        {
            waiting.Clear();
            loads++;
        }

        /// <summary>Moves the clock on; the coroutines that fall due run in time order.</summary>
        public static void Wait(double seconds)
        {
            long end = now + Milliseconds(seconds);
            while (waiting.Count > 0)
            {
                var next = waiting.Min();
                if (next.due > end)
                {
                    break;
                }
                waiting.Remove(next);
                now = next.due;
                Resume(next.routine);
            }
            now = end;
        }
    }
}
