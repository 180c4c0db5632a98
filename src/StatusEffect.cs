/*
 * Holds a status value and a turn-counter text; Start does nothing.
 */
using UnityEngine;
using TMPro;

public class StatusEffect : MonoBehaviour
{
    public int statusValue;
    public TextMeshProUGUI turnCount;
    void Start()
    {
        
    }
}
