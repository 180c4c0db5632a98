/*
 * Sets GameManager.isCastle on scene start, so PlayerMovement stops saving positions.
 */
using UnityEngine;

public class CastleMap : MonoBehaviour
{
    void Start()
    {
        GameManager.isCastle = true;
    }
}
