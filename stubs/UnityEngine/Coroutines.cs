// Stand-in for the Unity engine: coroutines and the game clock that they wait on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Time.Resume(routine);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Game time: nothing passes until the host runs the next coroutine that falls due.
    /// </summary>
    public static class Time
    {
        private static readonly List<(float due, long order, IEnumerator routine)> waiting = new List<(float, long, IEnumerator)>();
        private static long resumed;
        private static float levelStart;

        public static float time { get; private set; }

        public static float timeSinceLevelLoad
        {
            get { return time - levelStart; }
        }

        /// <summary>
        /// Runs the coroutine up to its next yield and, if it waits, queues it for when it falls due.
        /// </summary>
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds delay ? delay.seconds : 0f;
                waiting.Add((time + wait, resumed++, routine));
            }
        }

        /// <summary>
        /// Moves game time on to the coroutine that falls due first and runs it; false when none waits.
        /// </summary>
        public static bool RunNext()
        {
            if (waiting.Count == 0)
            {
                return false;
            }
            var next = waiting[0];
            foreach (var entry in waiting)
            {
                if (entry.due < next.due || (entry.due == next.due && entry.order < next.order))
                {
                    next = entry;
                }
            }
            waiting.Remove(next);
            time = next.due;
            Resume(next.routine);
            return true;
        }

        /// <summary>
        /// Stops every coroutine and starts the level's time again, as loading a scene does.
        /// </summary>
        public static void LoadLevel()
        {
            waiting.Clear();
            levelStart = time;
        }
    }
}
