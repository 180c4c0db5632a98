/*
 * Plays the game scene by scene through Play's helpers: Load and Click each run one Engine frame
 * after their call, Walk holds the input axes for a span of game time, and Program.Wait lets
 * frames pass. The assertions read what the scenes leave behind: GameManager statics,
 * Engine.loadedScene, component fields and the text printed to Output. Tests set GameManager
 * values before Load so that the loaded scene starts from them. Otherwise the values from Play's
 * constructor, hero 2 and mob 2, are the starting point.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job, played through the example's scenes with their buttons and frames.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void MenuNextAndPrevWrapTheShownHero()
    {
        Load("Menu");
        SelectionManager selection = Find<SelectionManager>();
        // Three Next clicks expect 1, 2 and then 0, so the index wraps after the third hero; the
        // following Prev from 0 wraps back to 2.
        foreach (int i in new[] { 1, 2, 0 })
        {
            Click("Next");
            Assert.Equal(i, GameManager.characterValue);
        }
        Click("Prev");
        Assert.Equal(2, GameManager.characterValue);
        // Both pictures follow the index: 2 shows the Reaper art and stats, and 1 shows the Witch.
        Assert.Equal("Reaper", selection.characterImage.sprite.name);
        Assert.Equal("Reaper stats", selection.statsImage.sprite.name);
        Click("Prev");
        Assert.Equal("Witch", selection.characterImage.sprite.name);
        Assert.Equal(1, GameManager.characterValue);
    }

    [Fact]
    public void CharactersCarouselSavesTheChoiceThatTheCastleShows()
    {
        Load("Characters");
        CharacterManager manager = Find<CharacterManager>();
        Assert.Equal("Dark Knight", manager.nameText.text);
        // Three Next clicks come back to the first name, so this carousel also holds three heroes;
        // Back from there wraps to Reaper at index 2.
        Click("Next");
        Click("Next");
        Click("Next");
        Assert.Equal("Dark Knight", manager.nameText.text);
        Click("Back");
        Assert.Equal("Reaper", manager.nameText.text);
        Assert.Equal("Reaper", manager.artworksprite.sprite.name);
        // The choice is stored both in GameManager and under the PlayerPrefs key selectedChar.
        // Each test has its own prefs file, so the 2 here can only come from these clicks.
        Assert.Equal(2, GameManager.characterValue);
        Assert.Equal(2, PlayerPrefs.GetInt("selectedChar"));

        // The castle is loaded after Done and still shows Reaper, the hero picked above.
        Click("Done");
        Load("CastleTilemap");
        Assert.Equal("Reaper", Find<Chosen>().artworksprite.sprite.name);
    }

    [Fact]
    public void CastleHeroWalksTheCameraEasesAndTheDoorLeadsOut()
    {
        Load("CastleTilemap");
        GameObject player = GameObject.FindWithTag("Player");
        CameraFollow camera = Find<CameraFollow>();
        // A Collider2D is placed at x 2 on the hero's path before walking. After half a second to
        // the right the hero is at 2.5, while the camera, between 0.1 and 2.4, is still catching
        // up rather than snapped to it.
        new GameObject("Rock").AddComponent<Collider2D>().transform.position = new Vector3(2f, 0f, 0f);

        Walk(1f, 0f, 0.5f);
        Assert.Equal(2.5f, player.transform.position.x, 2);
        Assert.InRange(camera.transform.position.x, 0.1f, 2.4f);
        // Walking in the castle leaves GameManager.playerX at the 0 that Play set.
        Assert.Equal(0f, GameManager.playerX);

        Walk(-1f, 0f, 0.5f);
        // The hero walks back left, then down for 0.62 s. The extra 0.1 s wait lets the scene
        // change finish on a later frame, after which the hero stands at (49, 15, 0) on the map.
        Walk(0f, -1f, 0.62f);
        Program.Wait(0.1f);
        Assert.Equal("Tilemap", Engine.loadedScene);
        Assert.Equal(new Vector3(49f, 15f, 0f), GameObject.FindWithTag("Player").transform.position);
    }

    [Fact]
    public void OverworldShowsTheHeroAndLeadsToMonstersAndTheCastle()
    {
        // Hero 1, a saved position and a dead monster id are set before Load. As a result, only
        // the second hero and its camera are active, and no MOBS with mobID 2 exists.
        GameManager.characterValue = 1;
        GameManager.playerX = 49;
        GameManager.playerY = 15;
        GameManager.deadEnemy[0] = 2;
        Load("Tilemap");
        CharacterAppear appear = Find<CharacterAppear>();
        Assert.Equal(new[] { false, true, false }, new[] { appear.CHAR1, appear.CHAR2, appear.CHAR3 }.Select(h => h.activeSelf));
        Assert.Equal(new[] { false, true, false },
            new[] { appear.virtualCamera1, appear.virtualCamera2, appear.virtualCamera3 }.Select(c => c.gameObject.activeSelf));
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<MOBS>(), m => m.mobID == 2);

        // While paused, half a second of up input leaves the hero at y 15. After Resume, 1.05 s up
        // ends in FaceOff with mob and id 1, and the position saved in playerY lies between 20 and
        // 21.
        Click("Pause");
        Walk(0f, 1f, 0.5f);
        Assert.Equal(15f, appear.CHAR2.transform.position.y);
        Click("Resume");
        Walk(0f, 1f, 1.05f);
        Assert.Equal("FaceOff", Engine.loadedScene);
        Assert.Equal(1, GameManager.mobValue);
        Assert.Equal(1, GameManager.idHolder);
        Assert.InRange(GameManager.playerY, 20f, 21f);

        // playerY is put back to 15 before reloading. After walking down, one more frame is needed
        // because LoadScene completes at the start of the next frame.
        GameManager.playerY = 15;
        Load("Tilemap");
        Walk(0f, -1f, 1f);
        Engine.Frame();
        Assert.Equal("CastleTilemap", Engine.loadedScene);
    }

    [Fact]
    public void FaceOffShowsTheChosenPairThenTheBattle()
    {
        // Hero 2 and mob 1 leave exactly char2 and mob1 active; Battle loads after 1.4 to 1.6 s of
        // waiting.
        GameManager.characterValue = 2;
        GameManager.mobValue = 1;
        Load("FaceOff");
        FaceOff faceOff = Find<FaceOff>();
        Assert.Equal(new[] { false, false, true, false, true, false },
            new[] { faceOff.char0, faceOff.char1, faceOff.char2, faceOff.mob0, faceOff.mob1, faceOff.mob2 }.Select(o => o.activeSelf));
        Program.Wait(1.4f);
        Assert.Equal("FaceOff", Engine.loadedScene);
        Program.Wait(0.2f);
        Assert.Equal("Battle", Engine.loadedScene);
    }

    [Fact]
    public void PlayerActionsDoTheirWorkAndCostTheirMana()
    {
        // A plain attack either lowers the enemy's HP or prints a miss, so both outcomes pass.
        BattleScript battle = Battle(0, 0);
        float enemyHP = battle.enemyCurrentHP;
        Click("Attack");
        Assert.True(battle.enemyCurrentHP < enemyHP || Output.ToString().Contains("Enemy damage: MISS"));

        battle = Battle(0, 0);
        // Regenerate from one below the maximum HP fills it exactly and adds playerManaRegen / 1.5
        // to the 10 mana set here.
        battle.playerCurrentHP = battle.playerStats.playerHP - 1;
        battle.playerCurrentMP = 10;
        Click("Regenerate");
        Assert.Equal(battle.playerStats.playerHP, battle.playerCurrentHP);
        Assert.Equal(10 + battle.playerStats.playerManaRegen / 1.5f, battle.playerCurrentMP, 3);

        // Each hero's Skill and Ultimate, with misses ruled out.
        float[,] costs = { { 15, 30 }, { 20, 50 }, { 15, 35 } };
        // The rows of costs are heroes 0 to 2, and the columns are Skill then Ultimate; each case
        // loads a fresh battle.
        for (int hero = 0; hero < 3; hero++)
        {
            foreach (int action in new[] { 0, 1 })
            {
                battle = Battle(hero, 0);
                battle.enemyStats.enemyDodge = -1000;
                enemyHP = battle.enemyCurrentHP;
                float mana = battle.playerCurrentMP;
                Click(action == 0 ? "Skill" : "Ultimate");
                Assert.Equal(mana - costs[hero, action], battle.playerCurrentMP);
                // Every Skill damages, and of the Ultimates only hero 1's does.
                bool damages = !(action == 1 && hero != 1);
                Assert.Equal(damages, battle.enemyCurrentHP < enemyHP);
                // Each case sets at most one flag. Skill gives enemyDebuff for hero 1 and
                // enemyBleed for hero 2, and hero 0's Skill sets none. Ultimate gives
                // playerLifesteal, enemyBurn and playerFrenzy for heroes 0, 1 and 2.
                bool[] effects = { battle.enemyDebuff, battle.enemyBleed, battle.playerLifesteal, battle.enemyBurn, battle.playerFrenzy };
                Assert.Equal(new[] { hero == 1 && action == 0, hero == 2 && action == 0, hero == 0 && action == 1,
                    hero == 1 && action == 1, hero == 2 && action == 1 }, effects);
            }
        }

        // Hero 1's Ultimate costs 50, so with 10 mana the button turns red after one frame.
        // Clicking it only shows the warning, and the turn stays with the player.
        battle = Battle(1, 0);
        battle.playerCurrentMP = 10;
        Engine.Frame();
        Assert.Equal(Color.red, Find<ButtonImages>().ultimateButton.color);
        Click("Ultimate");
        Assert.Equal("Insufficient Mana!", battle.manaStatusText.text);
        Assert.True(battle.playerTurn);

        // Holy Bind on the player blocks Regenerate outright: the text changes, mana stays at 10
        // and the turn is kept.
        battle.playerHolyBind = true;
        Click("Regenerate");
        Assert.Equal("Cannot Use!", battle.manaStatusText.text);
        Assert.Equal(10, battle.playerCurrentMP);
        Assert.True(battle.playerTurn);
    }

    [Fact]
    public void EnemyActsByTheAIsChoiceThenTheTurnComesBack()
    {
        BattleScript battle = Battle(0, 0);
        // With doubleFirstTime cleared, the enemy turn is running 3.6 s after the attack and its
        // action has been printed. The shown array maps enemyActionValue 0 to 2 to that text, and
        // 3.1 s more hands the turn back.
        battle.doubleFirstTime = false;
        Click("Attack");
        Program.Wait(3.6f);
        Assert.True(battle.enemyTurn);
        string[] shown = { "Foot Soldier: Attack", "Regen: EnemyRegen", "Foot Soldier: Charge" };
        Assert.Contains(shown[battle.enemyActionValue], Output.ToString());
        Program.Wait(3.1f);
        Assert.False(battle.enemyTurn);
        Assert.True(battle.playerTurn);
    }

    [Fact]
    public void StatusEffectsShowTickAndEndAndGiveBackWhatTheyTook()
    {
        BattleScript battle = Battle(0, 0);
        float enemyDamage = battle.enemyStats.enemyPhysicalDamage;
        float playerSpeed = battle.playerStats.playerSpeed;
        // Status numbers follow the casts array, from 0 for Lifesteal to 5 for HolyBind; Debuff,
        // Burn and Bleed (1 to 3) are cast with enemyTurn set.
        System.Action[] casts = { battle.Lifesteal, battle.Debuff, battle.Burn, battle.Bleed, battle.FrenzyBuff, battle.HolyBind };
        int[] turns = { 3, 2, 2, 3, 2, 3 };
        for (int status = 0; status < casts.Length; status++)
        {
            battle.enemyTurn = status >= 1 && status <= 3;
            casts[status]();
            StatusEffect icon = UnityEngine.Object.FindObjectsOfType<StatusEffect>().Single(s => s.statusValue == status);
            Assert.Equal(turns[status].ToString(), icon.turnCount.text);
            // The first StatusCheck after a cast leaves the count unchanged; the second takes one
            // off, and only Burn and Bleed hurt the enemy. turns - 1 more checks remove the icon,
            // so Lifesteal with 3 turns needs 1 + 1 + 2 checks.
            battle.StatusCheck();
            Assert.Equal(turns[status].ToString(), icon.turnCount.text);
            float enemyHP = battle.enemyCurrentHP;
            battle.StatusCheck();
            Assert.Equal((turns[status] - 1).ToString(), icon.turnCount.text);
            Assert.Equal(status == 2 || status == 3, battle.enemyCurrentHP < enemyHP);
            for (int tick = 1; tick < turns[status]; tick++)
            {
                battle.StatusCheck();
            }
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<StatusEffect>(), s => s.statusValue == status);
        }
        // Once every effect has ended, the enemy's damage and the player's speed are back to their
        // values from before any cast, and no flag is left set.
        Assert.Equal(enemyDamage, battle.enemyStats.enemyPhysicalDamage, 3);
        Assert.Equal(playerSpeed, battle.playerStats.playerSpeed, 3);
        Assert.False(battle.playerLifesteal || battle.enemyDebuff || battle.enemyBurn || battle.enemyBleed
            || battle.playerFrenzy || battle.playerHolyBind);
    }

    [Fact]
    public void OutcomeLeadsBackToTheMapOrToTheEnd()
    {
        // idHolder 4 is the monster being fought; beating mob 0 returns to Tilemap and records 4
        // in the first deadEnemy slot.
        GameManager.idHolder = 4;
        BattleScript battle = Battle(0, 0);
        battle.enemyCurrentHP = 1;
        battle.enemyStats.enemyDodge = -1000;
        Click("Attack");
        Program.Wait(3.6f);
        Assert.Equal("Tilemap", Engine.loadedScene);
        Assert.Equal(4, GameManager.deadEnemy[0]);

        // Beating mob 2 ends the game with the Win panel, and deadEnemy is emptied back to -1.
        battle = Battle(0, 2);
        battle.enemyCurrentHP = 1;
        battle.enemyStats.enemyDodge = -1000;
        Click("Attack");
        Program.Wait(3.6f);
        Assert.Equal("End", Engine.loadedScene);
        Assert.True(Find<EndCondition>().Win.activeSelf);
        Assert.All(GameManager.deadEnemy, id => Assert.Equal(-1, id));

        battle = Battle(0, 0);
        // HP is cut to 0.2 after the player's attack, so the enemy's turn within 6.6 s ends on the
        // Lose panel.
        battle.doubleFirstTime = false;
        Click("Attack");
        battle.playerCurrentHP = 0.2f;
        Program.Wait(6.6f);
        Assert.Equal("End", Engine.loadedScene);
        Assert.True(Find<EndCondition>().Lose.activeSelf);
        Assert.False(Find<EndCondition>().Win.activeSelf);
    }

    [Fact]
    public void PauseAndRetreatInBattle()
    {
        Battle(2, 1);
        Image dim = Find<Pause>().image;
        // Pause shows the dimming image, sets GameManager.isPause and moves the panel down; Resume
        // undoes all three.
        Click("Pause");
        Assert.True(dim.gameObject.activeSelf && GameManager.isPause);
        Assert.Contains("Pause panel: Down", Output.ToString());
        Click("Resume");
        Assert.False(dim.gameObject.activeSelf || GameManager.isPause);
        Assert.Contains("Pause panel: Up", Output.ToString());

        // Retreat from pause returns to Tilemap with the pause cleared and the hero at (49, 15,
        // 0).
        Click("Pause");
        Click("Retreat");
        Assert.Equal("Tilemap", Engine.loadedScene);
        Assert.False(GameManager.isPause);
        Assert.Equal(new Vector3(49f, 15f, 0f), GameObject.FindWithTag("Player").transform.position);
    }
}
