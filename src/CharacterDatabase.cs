/*
 * An asset holding an array of Character entries. GetCharacter indexes the array directly, so the
 * index must be between 0 and characterAmount-1.
 */
using UnityEngine;

[CreateAssetMenu]
public class CharacterDatabase : ScriptableObject
{
    public Character[] character;
    public int characterAmount
    {
        get { return character.Length; }
    }

    public Character GetCharacter(int index)
    {
        return character[index];
    }
} 
