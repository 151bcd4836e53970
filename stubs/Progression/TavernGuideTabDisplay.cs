// Stand-in for the game's tavern guide tab; its texts are UberTexts below it.
using UnityEngine;

namespace Hearthstone.Progression
{
    public class TavernGuideTabDisplay : MonoBehaviour
    {
    }
}
