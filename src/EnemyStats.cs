/*
 * Holds an enemy's five primary attributes and the combat stats derived from them. SetAttributes
 * picks the attribute set from GameManager.mobValue and must run before StatsComputation, which
 * overwrites every derived stat. DebuffEffect and RevertEffect shift both damage stats by the same
 * 10, so they cancel out only when called in pairs.
 */
using UnityEngine;

public class EnemyStats : MonoBehaviour
{
    BattleScript battleScript;

    [Header("Primary Attribute")]
    // Primary Attribute
    public float enemyStrength; // Strength increases hp, defense, and physical damage
    public float enemyConstitution; // Constitution increases hp and defense
    public float enemyAgility; // Agility increases speed, evasion and physical damage
    public float enemyDexterity; // Dexterity increases speed, accuracy and crit rate
    public float enemyIntelligence; // Intelligence increases mp, magic damage and  magic defense

    [Header("Stats")]
    // Derived Stats
    public float enemyHP;
    public float enemyMana;
    public float enemyManaRegen;
    public float enemySpeed;
    public float enemyHitChance;
    public float enemyDodge;
    public float enemyPhysicalDamage;
    public float enemyPhysicalDefense;
    public float enemyMagicDamage;
    public float enemyMagicDefense;
    public float enemyCritDamage;
    public float enemyCritRate;
    public void SetAttributes()
    {
        // mobValue 0 and 1 get their own sets; any other value gets the third, largest set.
        if (GameManager.mobValue == 0)
        {
            enemyStrength = 15;
            enemyConstitution = 8;
            enemyAgility = 12;
            enemyDexterity = 11;
            enemyIntelligence = 10;
        }
        else if (GameManager.mobValue == 1)
        {
            enemyStrength = 10;
            enemyConstitution = 7;
            enemyAgility = 12;
            enemyDexterity = 13;
            enemyIntelligence = 15;
        }
        else
        {
            enemyStrength = 15;
            enemyConstitution = 20;
            enemyAgility = 14;
            enemyDexterity = 15;
            enemyIntelligence = 17;
        }
    }

    public void StatsComputation()
    {
        // The formulas are the same as in PlayerStats; for example, mobValue 0 gives HP 15*7+8*10
        // = 185.
        enemyHP = enemyStrength * 7 + enemyConstitution * 10;
        enemyMana = enemyIntelligence * 5;
        enemyManaRegen = enemyIntelligence * 0.5f;
        enemySpeed = (enemyAgility * 0.5f) + (enemyDexterity * 0.2f);
        enemyHitChance = (enemyDexterity * 4) + 30;
        enemyDodge = enemyAgility * 0.9f;
        enemyPhysicalDefense = (enemyStrength * 0.6f) + (enemyConstitution * 2);
        enemyMagicDefense = enemyConstitution * 2;
        enemyPhysicalDamage = (enemyStrength * 1.5f) + (enemyAgility * 0.7f);
        enemyMagicDamage = enemyIntelligence * 4;
        // Worked example for mobValue 0: physical damage is 15*1.5+12*0.7 = 30.9 and magic damage
        // is 40. That gives (45 + 70.9/1.2)/100 ≈ 1.04.
        enemyCritDamage = ((enemyStrength * 3) + (enemyPhysicalDamage + enemyMagicDamage) / 1.2f) / 100f; //*100 to convert to percentage
        enemyCritRate = enemyDexterity * 1.8f;

        battleScript = FindObjectOfType<BattleScript>();
    }

    public void DebuffEffect() // Debuff effect for all enemies
    {
        // Subtracts a flat 10, not a percentage. Repeated calls stack, and a damage value below 10
        // turns negative.
        enemyPhysicalDamage -= 10f;
        enemyMagicDamage -= 10f;
    }

    public void RevertEffect() // Revert enemy stats to original
    {
        enemyPhysicalDamage += 10f;
        enemyMagicDamage += 10f;
    }
}
