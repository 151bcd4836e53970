// Stand-in for the engine's Input: the one key that went down in the current frame, set by PlayerLoop.
namespace UnityEngine
{
    public static class Input
    {
        internal static KeyCode? s_keyDown = null;

        public static bool GetKeyDown(KeyCode key)
        {
            return s_keyDown == key;
        }
    }
}
