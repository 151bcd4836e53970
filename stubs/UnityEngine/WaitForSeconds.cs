// Stand-in for the engine's WaitForSeconds: a coroutine that yields it resumes after that much time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }
}
