/*
 * Cycles through the characters in a CharacterDatabase and shows the chosen sprite and name. The
 * index is saved in PlayerPrefs under "selectedChar" and mirrored into GameManager.characterValue.
 * Start restores the saved index, or uses 0 if none exists. Each next or back call wraps, redraws
 * and saves.
 */
using UnityEngine;
using TMPro;

public class CharacterManager : MonoBehaviour
{
    public CharacterDatabase characterDB;

    public TextMeshProUGUI nameText;

    public SpriteRenderer artworksprite;

    private int selectedChar;
    void Start()
    {
        // Without a saved key the index starts at 0, but nothing is written until the first step.
        if (!PlayerPrefs.HasKey("selectedChar"))
        {
            selectedChar = 0;
            GameManager.characterValue = 0;
            Debug.Log(GameManager.characterValue);
        }
        else
        {
            Load();
        }

        UpdateCharacter(selectedChar);
    }

    public void nextOption()
    {
        selectedChar++;
        GameManager.characterValue++;
        Debug.Log(GameManager.characterValue);
        // The wrap check runs after both counters have been incremented: with 3 characters, 2
        // becomes 3 and is then reset to 0.
        if (selectedChar >= characterDB.characterAmount)
        {
            selectedChar = 0;
            GameManager.characterValue = 0;
            Debug.Log(GameManager.characterValue);
        }
        UpdateCharacter(selectedChar);
        Save();
    }
    public void BackOption()
    {          
        selectedChar--;
        GameManager.characterValue--;
        Debug.Log(GameManager.characterValue);
        // Going below 0 wraps to the last entry, which is 2 when the database holds 3 characters.
        if (selectedChar < 0)
        {
            selectedChar = characterDB.characterAmount-1;
            GameManager.characterValue = characterDB.characterAmount-1;
            Debug.Log(GameManager.characterValue);
        }
        UpdateCharacter(selectedChar);
        Save();
    }

    private void UpdateCharacter(int selectedChar)
    {
        Character character = characterDB.GetCharacter(selectedChar);
        artworksprite.sprite = character.CharacterSprite;
        nameText.text = character.CharacterName;
    }

    private void Load()
    {
        selectedChar = PlayerPrefs.GetInt("selectedChar");
        GameManager.characterValue = PlayerPrefs.GetInt("selectedChar");
    }

    private void Save()
    {
        PlayerPrefs.SetInt("selectedChar", selectedChar);
        // Reading back the value just written keeps GameManager.characterValue equal to
        // selectedChar.
        GameManager.characterValue = PlayerPrefs.GetInt("selectedChar");
    }

}
