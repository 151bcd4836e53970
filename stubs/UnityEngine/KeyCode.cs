// Stand-in for the engine's KeyCode: the keys the module listens to.
namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Return,
        Backspace,
        Tab,
        PageUp,
        PageDown,
        F1,
    }
}
