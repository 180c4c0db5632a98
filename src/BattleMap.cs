/*
 * On scene start, this clears the castle flag and removes every MOBS object whose mobID appears in
 * GameManager.deadEnemy. It then places all three player objects at the position stored in
 * GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleMap : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public void Start()
    {
        // With isCastle false, PlayerMovement records the player position whenever it touches a
        // trigger in this scene.
        GameManager.isCastle = false;

        Debug.Log(GameManager.playerX);
        Debug.Log(GameManager.playerY);
        Debug.Log(GameManager.playerZ);

        for (int i = 0; i < GameManager.deadEnemy.Length; i++)
        {
            Debug.Log("deadEnemy[" + i +"] = " + GameManager.deadEnemy[i]);
        }

        MOBS[] mobs = FindObjectsOfType<MOBS>();
        for (int i = 0; i < mobs.Length; i++)
        {
            // Each mob is compared against every slot. Empty slots hold -1, so a mob whose mobID
            // is -1 would match them too.
            for (int j = 0; j < GameManager.deadEnemy.Length; j++)
            {
                if (GameManager.deadEnemy[j] == mobs[i].mobID)
                {
                    Destroy(mobs[i].gameObject);
                    Debug.Log("Object Destroyed");
                }
            }
            
        }

        // The same stored coordinates are applied to all three player objects.
        player1.transform.position = new Vector3(GameManager.playerX, GameManager.playerY, GameManager.playerZ);
        player2.transform.position = new Vector3(GameManager.playerX, GameManager.playerY, GameManager.playerZ);
        player3.transform.position = new Vector3(GameManager.playerX, GameManager.playerY, GameManager.playerZ);
    }
}
