using UnityEngine;
using TMPro;

//Saving and Managing Data of the Character;
[System.Serializable]
public class Character
{
    public string CharacterName;
    public Sprite CharacterSprite;
}
