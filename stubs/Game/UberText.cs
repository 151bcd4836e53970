// Stand-in for the game's text component: the text or string key it shows.
using UnityEngine;

public class UberText : MonoBehaviour
{
    public string Text { get; set; }
}
