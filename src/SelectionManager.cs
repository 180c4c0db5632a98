/*
 * Each frame, shows the portrait and stats sprites at index value, copies value into
 * GameManager.characterValue, and rescales the portrait for that character. ArrowButton changes
 * value, which must stay within the bounds of both sprite arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionManager : MonoBehaviour
{
    public Sprite[] characterSprites;
    public Sprite[] characterStats;
    public int value;

    public Image characterImage;
    public Image statsImage;


    void Update()
    {
        characterImage.sprite = characterSprites[value];
        statsImage.sprite = characterStats[value];
        GameManager.characterValue = value;
        // SetNativeSize resets the image to its sprite's pixel size before the per-character scale
        // is applied. Index 0 gets a much smaller scale than 1 and 2.
        if (value == 0)
        {
            characterImage.SetNativeSize();
            characterImage.transform.localScale = new Vector3(0.38871f, 0.38871f, 0.38871f);
        }
        else if (value == 1)
        {
            characterImage.SetNativeSize();
            characterImage.transform.localScale = new Vector3(8f, 8f, 8f);
        }
        else if (value == 2)
        {
            characterImage.SetNativeSize();
            characterImage.transform.localScale = new Vector3(8f, 8f, 8f);
        }
    }
}
