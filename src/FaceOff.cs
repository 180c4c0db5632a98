/*
 * Keeps only the chosen player character and mob visible by deactivating the other two of each
 * group, based on GameManager.characterValue and mobValue. It then waits 1.5 seconds and loads the
 * "Battle" scene. A value outside 0..2 leaves all three objects of that group active.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
public class FaceOff : MonoBehaviour
{
    public GameObject char0;
    public GameObject char1;
    public GameObject char2;
    public GameObject mob0;
    public GameObject mob1;
    public GameObject mob2;

    void Start()
    {
        // The chosen object is only hidden the others around it, never activated here, so it is
        // visible only if it starts active in the scene.
        if (GameManager.characterValue == 0)
        {
            char1.gameObject.SetActive(false);
            char2.gameObject.SetActive(false);
        }
        else if (GameManager.characterValue == 1)
        {
            char0.gameObject.SetActive(false);
            char2.gameObject.SetActive(false);
        }
        else if (GameManager.characterValue == 2)
        {
            char0.gameObject.SetActive(false);
            char1.gameObject.SetActive(false);
        }

        if (GameManager.mobValue == 0)
        {
            mob1.gameObject.SetActive(false);
            mob2.gameObject.SetActive(false);
        }
        else if (GameManager.mobValue == 1)
        {
            mob0.gameObject.SetActive(false);
            mob2.gameObject.SetActive(false);
        }
        else if (GameManager.mobValue == 2)
        {
            mob0.gameObject.SetActive(false);
            mob1.gameObject.SetActive(false);
        }

        StartCoroutine(BattleScene());
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a timeScale of zero would hold back the scene load.
    /// </summary>
    IEnumerator BattleScene() {
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Battle");
    }
}
