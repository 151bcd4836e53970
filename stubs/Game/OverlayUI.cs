// Stand-in for the game's overlay layer, where popups such as the event letter are shown.
// The one added last to a GameObject is the one Get() returns.
using UnityEngine;

public class OverlayUI : MonoBehaviour
{
    private static OverlayUI s_instance;

    public OverlayUI()
    {
        s_instance = this;
    }

    public static OverlayUI Get()
    {
        return s_instance;
    }
}
