/*
 * Shows the win or lose object according to GameManager.isWin. It then clears deadEnemy so that
 * every mob returns in the next run.
 */
using UnityEngine;

public class EndCondition : MonoBehaviour
{
    public GameObject Lose;
    public GameObject Win;

    void Start()
    {
        if (GameManager.isWin)
        {
            Win.SetActive(true);
        }
        else if(!GameManager.isWin)
        {
            Lose.SetActive(true);
        }
        GameManager.PlayAgain();
    }
}
