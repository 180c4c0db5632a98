using UnityEngine;
using TMPro;
/// <summary>
/// Holds a stats label reference; Start does nothing.
/// </summary>
public class Display_Stats : MonoBehaviour
{
    public TextMeshProUGUI Stat_display;
    // Start is called before the first frame update
    void Start()
    {
    }
}
