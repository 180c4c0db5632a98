using UnityEngine;

/// <summary>
/// Player attributes and derived stats; the formulas mirror EnemyStats, so balance changes belong
/// in both.
/// </summary>
public class PlayerStats : MonoBehaviour
{
    BattleScript battleScript;

    [Header("Primary Attribute")]
    // Primary Attribute
    public int playerStrength; // Strength increases hp, defense, and physical damage
    public int playerConstitution; // Constitution increases hp and defense
    public int playerAgility; // Agility increases speed, evasion and physical damage
    public int playerDexterity; // Dexterity increases speed, accuracy and crit rate
    public int playerIntelligence; // Intelligence increases mp, magic damage and  magic defense

    [Header("Stats")]
    // Derived Stats
    public float playerHP;
    public float playerMana;
    public float playerManaRegen;
    public float playerSpeed;
    public float playerHitChance;
    public float playerDodge;
    public float playerPhysicalDamage;
    public float playerPhysicalDefense;
    public float playerMagicDamage;
    public float playerMagicDefense;
    public float playerCritDamage;
    public float playerCritRate;
    

    /// <summary>
    /// Any characterValue other than 0 or 1 gets the third hero's attributes.
    /// </summary>
    public void SetAttributes() // Set Attributes according to character
    {
        if (GameManager.characterValue == 0)
        {
            playerStrength = 20;
            playerConstitution = 18;
            playerAgility = 15;
            playerDexterity = 13;
            playerIntelligence = 10;
        }
        else if (GameManager.characterValue == 1)
        {
            playerStrength = 10;
            playerConstitution = 17;
            playerAgility = 12;
            playerDexterity = 15;
            playerIntelligence = 22;
        }
        else
        {
            playerStrength = 15;
            playerConstitution = 15;
            playerAgility = 20;
            playerDexterity = 18;
            playerIntelligence = 12;
        }
    }

    public void StatsComputation()
    {
        // Hero 0: 20*7 + 18*10 = 320 HP.
        playerHP = playerStrength * 7 + playerConstitution * 10; // Compute Derived Stats
        playerMana = playerIntelligence * 5;
        playerManaRegen = playerIntelligence * 0.5f;
        playerSpeed = (playerAgility * 0.5f) + (playerDexterity * 0.2f);
        playerHitChance = (playerDexterity * 4) + 30;
        playerDodge = playerAgility * 0.9f;
        playerPhysicalDefense = (playerStrength * 0.6f) + (playerConstitution * 2);
        playerMagicDefense = playerConstitution * 2;
        playerPhysicalDamage = (playerStrength * 1.5f) + (playerAgility * 0.7f);
        playerMagicDamage = playerIntelligence * 4;
        // Hero 0: physical 30+10.5 = 40.5, magic 40, so (60 + 80.5/1.2)/100 ≈ 1.27.
        playerCritDamage = ((playerStrength * 3) + (playerPhysicalDamage + playerMagicDamage) / 1.2f)/100f; //*100 to convert to percentage
        playerCritRate = playerDexterity * 1.8f;

        battleScript = FindObjectOfType<BattleScript>();
    }

    /// <summary>
    /// Stacks on each call; pair every call with exactly one RevertEffect.
    /// </summary>
    public void BuffEffect() // Buff effect for player
    {
        playerCritRate += 25;
        playerSpeed += 20;
    }

    public void RevertEffect()
    {
        playerCritRate -= 25;
        playerSpeed -= 20;
    }
}
