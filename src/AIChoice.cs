using System;
using UnityEngine;

/// <summary>
/// Chooses the enemy's move each turn from GameManager.mobValue, the enemy's mana and its HP, using
/// weighted random rolls.
/// </summary>
public class AIChoice : MonoBehaviour
{
    private BattleScript battleScript;

    private void Start()
    {
        // The enemy's HP and MP and the skill costs are read from this BattleScript, so one must
        // exist in the scene before AiPick is called.
        battleScript = FindObjectOfType<BattleScript>();
    }

    /// <summary>
    /// Returns an action index. For monk and mage, 2 is the powerful attack, 1 moderate and 0
    /// regular. For the knight, 3 is the powerful attack and 2 is defend, so callers must read the
    /// result by enemy type.
    /// </summary>
    public int AiPick()
    {
        // Monk
        if (GameManager.mobValue == 0)
        {
            // If the AI has enough mana and its HP is above 30% of its maximum, 80% chance to use powerful attack, 10% chance to use moderate attack, and 10% chance to use regular attack.
            if (battleScript.enemyCurrentMP >= battleScript.charge && battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                // The int overload of Random.Range excludes the upper bound, so this rolls 1 to
                // 100 and each threshold equals a percentage. For example, a roll of 80 or less
                // gives 80 in 100.
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 80) // 80% powerful attack
                {
                    return 2; // Powerful attack
                }
                else if (action <= 90) // 10% moderate attack
                {
                    return 1; // Moderate attack
                }
                {
                    // This is reached only when the roll is 91 to 100. The braces form a plain
                    // block after the else-if, so the return still runs only on that path.
                    return 0; // Regular attack
                }
            }
            // If the AI has enough mana and its HP is at or below 30% of its maximum, 50% chance to use powerful attack, 40% chance to use moderate attack, and 10% chance to use regular attack.
            else if (battleScript.enemyCurrentMP >= battleScript.charge && battleScript.enemyStats.enemyHP * 0.3 >= battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 50) // 50% powerful attack
                {
                    return 2; // Powerful attack
                }
                else if (action <= 90) // 40% moderate attack
                {
                    return 1; // Moderate attack
                }
                else
                {
                    return 0; // Regular attack
                }
            }
            // If the AI does not have enough mana and its HP is above 30% of its maximum, 30% chance to use moderate attack, and 70% chance to use regular attack.
            else if (battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);

                // A roll of 1 to 30 gives moderate, and 31 to 100 gives regular.
                if (action <= 30) // 30% moderate attack
                {
                    return 1; // Moderate attack
                }
                else {
                    return 0; // Regular attack
                }
            }
            // Otherwise, 70% chance to use moderate attack, and 30% chance to use regular attack.
            else
            {
                int action = UnityEngine.Random.Range(1, 101);

                if (action <= 70) // 70% moderate attack
                {
                    return 1; // Moderate attack
                }
                else {
                    return 0; // Regular attack
                }
            }
        }
        // Mage
        else if (GameManager.mobValue == 1) {
            // If the AI has enough mana and its HP is above 30% of its maximum, 80% chance to use powerful attack, 10% chance to use moderate attack, and 10% chance to use regular attack.
            if (battleScript.enemyCurrentMP >= battleScript.fireball && battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 80) // 80% powerful attack
                {
                    return 2; // Powerful attack
                }
                else if (action <= 90) // 10% moderate attack
                {
                    return 1; // Moderate attack
                }
                {
                    return 0; // Regular attack
                }
            }
            // If the AI has enough mana and its HP is at or below 30% of its maximum, 50% chance to use powerful attack, 40% chance to use moderate attack, and 10% chance to use regular attack.
            else if (battleScript.enemyCurrentMP >= battleScript.fireball && battleScript.enemyStats.enemyHP * 0.3 >= battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 50) // 50% powerful attack
                {
                    return 2; // Powerful attack
                }
                else if (action <= 90) // 40% moderate attack
                {
                    return 1; // Moderate attack
                }
                else
                {
                    return 0; // Regular attack
                }
            }
            // If the AI does not have enough mana and its HP is above 30% of its maximum, 30% chance to use moderate attack, and 70% chance to use regular attack.
            else if (battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);

                if (action <= 30) // 30% moderate attack
                {
                    return 1; // Moderate attack
                }
                else {
                    return 0; // Regular attack
                }
            }
            // Otherwise, 70% chance to use moderate attack, and 30% chance to use regular attack.
            else
            {
                int action = UnityEngine.Random.Range(1, 101);

                if (action <= 70) // 70% moderate attack
                {
                    return 1; // Moderate attack
                }
                else {
                    return 0; // Regular attack
                }
            }
        }
        // Knight
        else {
            // If the AI has enough mana and its HP is above 30% of its maximum, 80% chance to use powerful attack, 4% chance to use defend, 8% chance to use moderate attack, and 8% chance to use regular attack.
            if (battleScript.enemyCurrentMP >= battleScript.courageousStrike && battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 80) // 80% powerful attack
                {
                    return 3; // Powerful attack
                }
                else if (action <= 84) // 4% defend
                {
                    return 2; // Defend
                }
                else if (action <= 92) // 8% moderate attack
                {
                    return 1; // Moderate attack
                }
                {
                    return 0; // Regular attack
                }
            }
            // If the AI has enough mana and its HP is at or below 30% of its maximum, 50% chance to use powerful attack, 5% chance to use defend, 25% chance to use moderate attack, and 20% chance to use regular attack.
            else if (battleScript.enemyCurrentMP >= battleScript.courageousStrike && battleScript.enemyStats.enemyHP * 0.3 >= battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);
                if (action <= 50) // 50% powerful attack
                {
                    return 3; // Powerful attack
                }
                else if (action <= 55) // 5% defend
                {
                    return 2; // Defend
                }
                else if (action <= 80) // 25% moderate attack
                {
                    return 1; // Moderate attack
                }
                else
                {
                    return 0; // Regular attack
                }
            }
            // If the AI only has enough mana to defend and its HP is above 30% of its maximum, 25% chance to use defend, 15% chance to use moderate attack, and 60% chance to use regular attack.
            else if (battleScript.enemyCurrentMP >= battleScript.holylight && battleScript.enemyStats.enemyHP * 0.3 < battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);

                if (action <= 25) // 25% defend
                {
                    return 2; // Defend
                }
                else if (action <= 40)
                {
                    return 1; // Moderate attack
                }
                else {
                    return 0; // Regular attack
                }
            }
            // If the AI only has enough mana to defend and its HP is at or below 30% of its maximum, 50% chance to use defend, 25% chance to use moderate attack, and 25% chance to use regular attack.
            else if (battleScript.enemyCurrentMP >= battleScript.holylight && battleScript.enemyStats.enemyHP * 0.3 >= battleScript.enemyCurrentHP)
            {
                int action = UnityEngine.Random.Range(1, 101);

                if (action <= 50) // 50% defend
                {
                    return 2; // Defend
                }
                else if (action <= 75) // 25% moderate attack, 25% regular attack
                {
                    return 1; // Moderate attack
                }
                else
                {
                    return 0; // Regular attack
                }
            }
            // If the AI does not have enough mana, 40% chance to use moderate attack, and 60% chance to use regular attack.
            else if (UnityEngine.Random.Range(1, 101) <= 40)
                {
                    return 1; // Moderate attack
                }
                else
                {
                    return 0; // Regular attack
                }
        }
    }
}
