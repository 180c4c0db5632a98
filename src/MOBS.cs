/*
 * When a Player-tagged collider touches this mob, stores its type and id in GameManager and loads
 * FaceOff. The stored id is what SetDeadEnemy later records.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MOBS : MonoBehaviour
{
    public int mobID;
    public int mobValue;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            GameManager.mobValue = mobValue;
            GameManager.idHolder = mobID;
            SceneManager.LoadScene("FaceOff");
        }
    }
}
