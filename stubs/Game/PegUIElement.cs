// Stand-in for the game's clickable UI element. The host listens to its release as the game would.
using UnityEngine;

public class PegUIElement : MonoBehaviour
{
    public event System.Action Released;

    public void TriggerPress()
    {
    }

    public void TriggerRelease()
    {
        Released?.Invoke();
    }
}
