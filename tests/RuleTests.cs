/*
 * Checks the battle formulas by calling BattleScript's methods directly on a battle loaded through
 * Play.Battle, without clicking. Fixed cases compare exact numbers. Chance-based cases call a
 * method hundreds or thousands of times and require the count of hits or picks to fall in a range,
 * so they pass for any seed while a wrong rate fails. GameManager's dead-enemy slots are checked
 * without any scene.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle rules that the jobs rest on, called on a loaded battle.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void DamageFormulasCritDefendAndCapAtTheDefendersHP()
    {
        BattleScript battle = Battle(0, 0);
        // Crit rate 100 always crits, 0 never does; damage loses crit / defence * 10.
        Assert.Equal(37.5f, battle.DamageCalculation(50, 20, 100, 0.5f, 1000));
        // Without a crit the hit is 25, so crit rate 100 with multiplier 0.5 gives 25 × 1.5 =
        // 37.5. The last argument caps the result, as the 10 below shows.
        Assert.Equal(25f, battle.DamageCalculation(50, 20, 0, 0.5f, 1000));
        Assert.Equal(37.5f, battle.DamageCalculation(50, 40, 0, 0.5f, 1000));
        Assert.Equal(10f, battle.DamageCalculation(50, 20, 0, 0.5f, 10));
        Assert.Equal(47.5f, battle.HeavySlash(50, 20, 100, 0.5f, 1000));
        Assert.Equal(35f, battle.HeavySlash(50, 20, 0, 0.5f, 1000));
        Assert.Equal(37.5f, battle.HallowDead(50, 20, 100, 0.5f, 1000));
        Assert.Equal(25f, battle.Fireball(50, 20, 0, 0.5f, 1000));
        Assert.Equal(37.5f, battle.HolyLight(50, 20, 100, 0.5f, 1000));
        Assert.Equal(37.5f, battle.Charge(50, 20, 0, 0.5f, 1000));
        Assert.Equal(45f, battle.CourageousStrike(50, 20, 100, 0.5f, 1000));
        Assert.Equal(35f, battle.DarkFlame(50, 20, 1000));
        Assert.Equal(12.5f, battle.BurnDamage(50, 20, 1000));
        // Bleed gives 8.75 to four decimals, and 5 once the cap is 5.
        Assert.Equal(8.75f, battle.BleedDamage(50, 20, 1000), 4);
        Assert.Equal(5f, battle.BleedDamage(50, 20, 5));
        // HolyHeal is capped by the missing HP: at 190 of 200 it gives 10, not 36.
        Assert.Equal(36f, battle.HolyHeal(30, 100, 200), 4);
        Assert.Equal(10f, battle.HolyHeal(30, 190, 200));
    }

    [Fact]
    public void BloodlustHealsFortyPercentOfThePlayersHitsOnly()
    {
        BattleScript battle = Battle(0, 0);
        // With lifesteal on, the player's 25 damage heals 40%, taking 100 to 110, while the same
        // call on the enemy's turn heals nothing. From 4 below the maximum, a 35-point HeavySlash
        // would heal 14 but stops at playerHP.
        battle.playerLifesteal = true;
        battle.playerCurrentHP = 100;
        battle.DamageCalculation(50, 20, 0, 0.5f, 1000);
        Assert.Equal(110f, battle.playerCurrentHP);
        battle.enemyTurn = true;
        battle.DamageCalculation(50, 20, 0, 0.5f, 1000);
        Assert.Equal(110f, battle.playerCurrentHP);
        battle.playerCurrentHP = battle.playerStats.playerHP - 4;
        battle.HeavySlash(50, 20, 0, 0.5f, 1000);
        Assert.Equal(battle.playerStats.playerHP, battle.playerCurrentHP);
    }

    [Fact]
    public void MissCalculationAtItsEdges()
    {
        BattleScript battle = Battle(0, 0);
        // Each case is repeated 300 times. Gaps of 100 and 100.5 between the arguments always
        // miss, gaps of 0, 0.9 and -40 never do, and a gap of 25 misses in 400 to 600 of 2000
        // tries.
        for (int roll = 0; roll < 300; roll++)
        {
            Assert.True(battle.MissCalculation(130, 30));
            Assert.True(battle.MissCalculation(100.5f, 0));
            Assert.False(battle.MissCalculation(30, 30));
            Assert.False(battle.MissCalculation(30.9f, 30));
            Assert.False(battle.MissCalculation(10, 50));
        }
        Assert.InRange(Enumerable.Range(0, 2000).Count(i => battle.MissCalculation(50, 25)), 400, 600);
    }

    [Fact]
    public void RegenerationIsCappedAtTheMaximum()
    {
        BattleScript battle = Battle(0, 0);
        // ManaRegen adds at most what fits under the maximum: the 10 added to 95 is cut to 5,
        // which is also kept in tempMP.
        Assert.Equal(5f, battle.ManaRegen(10, 100, 95));
        Assert.Equal(5f, battle.tempMP);
        Assert.Equal(10f, battle.ManaRegen(10, 100, 50));

        float hp = 90;
        float mana = 98;
        // From 90 HP and 98 mana the gains are cut to 10 and 2, stored in tempHP and tempMP. From
        // 50 each the gains are 18 and 6, where 6 is 9 / 1.5, as with Regenerate.
        battle.AllRegen(ref hp, 100, ref mana, 9, 100, 20);
        Assert.Equal(new[] { 100f, 100f, 10f, 2f }, new[] { hp, mana, battle.tempHP, battle.tempMP });
        hp = 50;
        mana = 50;
        battle.AllRegen(ref hp, 100, ref mana, 9, 100, 20);
        Assert.Equal(new[] { 68f, 56f }, new[] { hp, mana });
    }

    [Fact]
    public void DoubleAttackChanceGrowsWithTheSpeedLead()
    {
        BattleScript battle = Battle(0, 0);
        // Equal speeds never double, a lead of 20 always does, and a lead of 5 doubles in 420 to
        // 580 of 2000 tries.
        Assert.DoesNotContain(Enumerable.Range(0, 500), i => battle.DoubleAttack(10, 10));
        Assert.All(Enumerable.Range(0, 500), i => Assert.True(battle.DoubleAttack(30, 10)));
        Assert.InRange(Enumerable.Range(0, 2000).Count(i => battle.DoubleAttack(15, 10)), 420, 580);
    }

    // Mob, enemy MP, enemy HP as a share of its maximum, then the expected share of actions 0 to 3.
    [Theory]
    [InlineData(0, 10, 0.9, 0.1, 0.1, 0.8, 0)]
    [InlineData(0, 10, 0.29, 0.1, 0.4, 0.5, 0)]
    [InlineData(0, 9, 0.9, 0.7, 0.3, 0, 0)]
    [InlineData(0, 9, 0.2, 0.3, 0.7, 0, 0)]
    [InlineData(1, 20, 0.9, 0.1, 0.1, 0.8, 0)]
    [InlineData(1, 20, 0.1, 0.1, 0.4, 0.5, 0)]
    [InlineData(1, 19, 0.9, 0.7, 0.3, 0, 0)]
    [InlineData(1, 19, 0.1, 0.3, 0.7, 0, 0)]
    [InlineData(2, 40, 0.9, 0.08, 0.08, 0.04, 0.8)]
    [InlineData(2, 40, 0.1, 0.2, 0.25, 0.05, 0.5)]
    [InlineData(2, 25, 0.9, 0.6, 0.15, 0.25, 0)]
    [InlineData(2, 25, 0.1, 0.25, 0.25, 0.5, 0)]
    [InlineData(2, 24, 0.1, 0.6, 0.4, 0, 0)]
    public void AIPicksByManaAndHP(int mob, int mana, double share, double regular, double moderate, double two, double three)
    {
        // Each row is checked over 4000 picks with a 0.03 margin. The rows show mana gates: mob 0
        // never picks action 2 below 10 MP and mob 1 never below 20, while mob 2 picks 3 only at
        // 40 and 2 only from 25.
        BattleScript battle = Battle(0, mob);
        battle.enemyCurrentMP = mana;
        battle.enemyCurrentHP = (float)(battle.enemyStats.enemyHP * share);
        int[] picks = Enumerable.Range(0, 4000).Select(i => battle.aiChoice.AiPick()).ToArray();
        double[] expected = { regular, moderate, two, three };
        for (int action = 0; action < 4; action++)
        {
            Assert.InRange(picks.Count(p => p == action) / 4000.0, expected[action] - 0.03, expected[action] + 0.03);
        }
    }

    [Fact]
    public void BattleStartsWithFullManaOnBothSides()
    {
        // Each hero starts the battle at its full mana of 50, 110 or 60, and the slider matches;
        // the mobs likewise start at 50, 75 or 85.
        float[] heroMana = { 50, 110, 60 };
        for (int hero = 0; hero < 3; hero++)
        {
            BattleScript battle = Battle(hero, 0);
            Assert.Equal(heroMana[hero], battle.playerCurrentMP);
            Assert.Equal(heroMana[hero], battle.playerMPSlider.value);
        }
        float[] mobMana = { 50, 75, 85 };
        for (int mob = 0; mob < 3; mob++)
        {
            Assert.Equal(mobMana[mob], Battle(2, mob).enemyCurrentMP);
        }
    }

    [Fact]
    public void ActionButtonCostsFollowTheHero()
    {
        // Sorted by action, the costs are 0 for actions 0 and 1, and the hero's Skill and Ultimate
        // costs for actions 2 and 3.
        float[][] costs = { new float[] { 0, 0, 15, 30 }, new float[] { 0, 0, 20, 50 }, new float[] { 0, 0, 15, 35 } };
        for (int hero = 0; hero < 3; hero++)
        {
            Battle(hero, 0);
            Assert.Equal(costs[hero], UnityEngine.Object.FindObjectsOfType<ActionButton>().OrderBy(b => b.action).Select(b => b.manaCost));
        }

        // An unknown hero keeps the skill costs that the buttons had and warns.
        ActionButton skill = UnityEngine.Object.FindObjectsOfType<ActionButton>().Single(b => b.action == 3);
        // The last battle loaded was hero 2, so action 3 keeps its 35.
        GameManager.characterValue = 5;
        skill.ManaConfig();
        Assert.Equal(35f, skill.manaCost);
        Assert.Contains("[warning] Unknown character value: 5", Output.ToString());
    }

    [Fact]
    public void DeadEnemyHasSevenSlotsAndPlayAgainEmptiesThem()
    {
        // Eight ids, 10 to 17, are stored, but only the first seven remain and 17 is left out.
        for (int id = 10; id < 18; id++)
        {
            GameManager.idHolder = id;
            GameManager.SetDeadEnemy();
        }
        Assert.Equal(Enumerable.Range(10, 7), GameManager.deadEnemy);
        GameManager.PlayAgain();
        Assert.All(GameManager.deadEnemy, id => Assert.Equal(-1, id));
    }
}
