/*
 * Shows the sprite of the character whose index is saved in PlayerPrefs under "selectedChar",
 * falling back to index 0 when no key exists. It only reads the key and never writes it.
 */
using UnityEngine;

public class Chosen : MonoBehaviour
{
    public CharacterDatabase characterDB;

    public SpriteRenderer artworksprite;

    private int selectedChar;
    void Start()
    {
        if (!PlayerPrefs.HasKey("selectedChar"))
        {
            selectedChar = 0;
        }
        else
        {
            Load();
        }

        UpdateCharacter(selectedChar);
    }

    private void UpdateCharacter(int selectedChar)
    {
        Character character = characterDB.GetCharacter(selectedChar);
        artworksprite.sprite = character.CharacterSprite;
    }

    private void Load()
    {
        selectedChar = PlayerPrefs.GetInt("selectedChar");
    }
}
