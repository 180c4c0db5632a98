/*
 * Loads the "CastleTilemap" scene through ReturnCastle when a collider tagged Player enters this
 * trigger; colliders with other tags are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoBackCastle : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            Debug.Log("Trigger!");
            Invoke("ReturnCastle", 0f);
        }
        
    }

    private void ReturnCastle() {
        SceneManager.LoadScene("CastleTilemap");
    }
}
