// Stand-in for the engine's frame loop, the host's side of the engine: it runs a frame with the
// key that went down in it, resumes coroutines, and lets time pass while coroutines wait.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        private class Waiting
        {
            public IEnumerator m_routine;
            public int m_frame;
            public float m_wakeTime;
        }

        private static readonly List<Waiting> s_waiting = new List<Waiting>();
        private static int s_frame = 0;
        private static float s_time = 0f;

        public static void Reset()
        {
            s_waiting.Clear();
            s_frame = 0;
            s_time = 0f;
        }

        /// <summary>
        /// Runs the routine to its first yield at once. A null yield resumes in the next frame, a
        /// WaitForSeconds once that much time has passed.
        /// </summary>
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float delay = routine.Current is WaitForSeconds wait ? wait.m_seconds : 0f;
                s_waiting.Add(new Waiting { m_routine = routine, m_frame = s_frame, m_wakeTime = s_time + delay });
            }
        }

        /// <summary>
        /// One frame: the key (or none) is down during update, then due coroutines resume.
        /// </summary>
        public static void RunFrame(KeyCode? keyDown, System.Action update)
        {
            s_frame++;
            Input.s_keyDown = keyDown;
            update();
            Input.s_keyDown = null;
            foreach (Waiting due in s_waiting.Where(w => w.m_frame < s_frame && w.m_wakeTime <= s_time).ToList())
            {
                s_waiting.Remove(due);
                StartCoroutine(due.m_routine);
            }
        }

        /// <summary>
        /// Runs frames without keys, moving time on to the next wake-up, until no coroutine waits.
        /// </summary>
        public static void RunUntilIdle(System.Action update)
        {
            while (s_waiting.Count > 0)
            {
                s_time = System.Math.Max(s_time, s_waiting.Min(w => w.m_wakeTime));
                RunFrame(null, update);
            }
        }
    }
}
