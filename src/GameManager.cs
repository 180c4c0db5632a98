using UnityEngine;

/// <summary>
/// Static state that lasts across scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static int characterValue = 2; // Character selected by the user
    public static int mobValue = 2; // Mob value

    public static bool isWin = false; // Determine outcome of battle
    public static bool isPause = false; // Determine if game is paused or not

    public static int idHolder; // For id holder When Entering battle
    /// <summary>
    /// -1 marks an empty slot; seven slots limit how many kills can be recorded.
    /// </summary>
    public static int[] deadEnemy = new int[] {-1,-1,-1,-1,-1,-1,-1}; // For storing dead enemies

    public static float playerX;
    public static float playerY;
    public static float playerZ;

    public static bool isCastle;

    /// <summary>
    /// Fills the first free slot; when every slot is taken, the id is silently dropped.
    /// </summary>
    public static void SetDeadEnemy() // Stores id of Mobs that are destroyed
    {
        for (int i = 0; i < deadEnemy.Length; i++)
        {
            if (deadEnemy[i] == -1)
            {
                deadEnemy[i] = idHolder;
                return;
            }
        }
    }

    public static void PlayAgain()
    {
        for (int i = 0; i < deadEnemy.Length; i++)
        {
            deadEnemy[i] = -1;
        }
    }
}
