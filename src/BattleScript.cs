/*
 * Runs a turn-based duel between the chosen player character and enemy, with HUD, sprites, sound
 * and status effects all driven from one component. Start selects visuals from GameManager's
 * characterValue and mobValue, computes both stat blocks, fills HP and MP, and picks the first
 * side by speed. PlayerTurn acts on actionValue and EnemyTurn acts on aiChoice's pick; each action
 * calls a damage or heal formula that stores its result in tempDamage, tempHP or tempMP for
 * coroutines to display after animation delays. A turn normally ends through PlayerEndTurn or
 * EnemyEndTurn into VictoryCheck, which ticks statuses via StatusCheck, loads a scene when a side
 * falls, or passes control on. enemyTurn is the shared flag that decides which side every formula,
 * delay and status tick applies to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Every battle value is a public field on this single component, so both sides' actions, the HUD
/// coroutines and the status timers all read and change the same state.
/// </summary>
public class BattleScript : MonoBehaviour
{
    /// <summary>
    /// Cleared when a double attack is granted so the bonus action cannot roll for another, and set
    /// back to true when an action ends without one; both sides share this one flag.
    /// </summary>
    public bool doubleFirstTime = true;   // Initially true for double attack check

    // Character stats
    public PlayerStats playerStats;
    public EnemyStats enemyStats;
    public AIChoice aiChoice;

    [Header("Character Stats")]
    public float playerCurrentHP;
    public float playerCurrentMP;
    public float enemyCurrentHP;
    public float enemyCurrentMP;
    
    [Header("Bools")]
    // Boolean components for turn controlling
    public int actionValue;
    /// <summary>
    /// Filled from aiChoice.AiPick at the start of each enemy action, using the same 0 to 3 meaning
    /// as actionValue.
    /// </summary>
    public int enemyActionValue;
    /// <summary>
    /// Set only in Start and only for the strictly faster side; on equal speed both stay false, so
    /// neither side can ever roll a double attack.
    /// </summary>
    public bool playerHighSpeed;
    public bool enemyHighSpeed;
    /// <summary>
    /// This class only writes playerTurn: it is cleared when PlayerTurn starts and set again by
    /// VictoryCheck or PlayerTrue.
    /// </summary>
    public bool playerTurn;
    /// <summary>
    /// The side flag most logic branches on: DamageCalculation's lifesteal, HitAnimation's target,
    /// AnimDurations' delay and which statuses StatusCheck ticks.
    /// </summary>
    public bool enemyTurn;
    /// <summary>
    /// When false at the end of a player action, PlayerEndTurn grants passive mana regen; this
    /// class never sets it.
    /// </summary>
    public bool playerIsSkill;
    /// <summary>
    /// Set true by EnemyTurn for skill actions so EnemyEndTurn skips passive mana regen for that
    /// action.
    /// </summary>
    public bool enemyIsSkill;
    /// <summary>
    /// Records whether the action panel was last sent "Down", so "Up" and "Down" triggers fire only
    /// when the panel actually changes state.
    /// </summary>
    public bool isPanelDown;
    /// <summary>
    /// Raised by StatusCheck just before a burn or bleed tick so the next AnimDurations call
    /// returns a zero delay and clears it again.
    /// </summary>
    public bool isStatus;

    [Header("HUD")]
    // HUD components
    public Slider playerHPSlider;   // Render player slider health
    public Slider playerMPSlider;   // Render player slider mana
    public TextMeshProUGUI playerHPSliderText;  // Render player current HP text above the slider
    public TextMeshProUGUI playerMPSliderText;  // Render player current MP text above the slider
    public Slider enemyHPSlider;    // Render enemy slider health
    public Slider enemyMPSlider;    // Render enemy slider mana
    public TextMeshProUGUI enemyHPSliderText;   // Render enemy current HP text above the slider
    public TextMeshProUGUI enemyMPSliderText;   // Render enemy current MP text above the slider
    public Animator actionPanel;    // Animator for action panel

    // Prefab for status UI
    public GameObject[] statusPrefab;

    // Status UI position
    public Transform playerStatusPanel;
    public Transform enemyStatusPanel;

    // Animator for window pop up from the battle event
    [Header("Text Pop")]
    public TextMeshProUGUI playerDamageText;
    public TextMeshProUGUI playerHPText;
    public TextMeshProUGUI playerMPText;

    public TextMeshProUGUI enemyDamageText;
    public TextMeshProUGUI enemyHPText;
    public TextMeshProUGUI enemyMPText;

    public Animator playerDamageAnim;
    public Animator playerHPAnim;
    public Animator playerMPAnim;
    
    public Animator enemyDamageAnim;
    public Animator enemyHPAnim;
    public Animator enemyMPAnim;

    [Header("Other HUD PopUp")]
    // Animator for other window pop up from the other animation
    public Animator doubleAttack;
    public Animator manaStatus;
    public TextMeshProUGUI manaStatusText;

    // Temporary damage reference
    [Header("Temporay")]
    public float tempDamage;
    /// <summary>
    /// Written by AllRegen, Bloodlust and HolyHeal; HPHealText prints it, so it must be set before
    /// the heal popup fires.
    /// </summary>
    public float tempHP;
    public float tempMP;

    /// <summary>
    /// AnimDurations sets it for the acting side, and DamageText and MissText reset it to 0 after
    /// they have waited.
    /// </summary>
    public float animationDuration; // Temporary animation delay for taking damage (hitting the enemy)

    [Header("Status")]
    // Player statuses
    public bool playerLifesteal;
    [Header("Status")]
    public bool lifeSteal01;

    // Enemy debuffs
    public bool enemyDebuff;
    /// <summary>
    /// debuff02 stays true from DebuffEffect until StatusCheck calls RevertEffect, which keeps the
    /// enemy's stats from being lowered twice.
    /// </summary>
    public bool debuff01, debuff02;

    public bool enemyBurn;
    public bool burn01;

    public bool enemyBleed;
    public bool bleed01;

    // Player buffs
    public bool playerFrenzy;
    /// <summary>
    /// frenzy02 guards playerStats.BuffEffect the same way debuff02 guards the enemy debuff.
    /// </summary>
    public bool frenzy01, frenzy02;

    public bool playerHolyBind;
    public bool holyBind01;

    // Status count
    public int lifestealCount;
    public int debuffCount;
    public int burnCount;
    public int bleedCount;
    public int frenzyCount;
    public int holyBindCount;

    [Header("Enemy Skill Mana Cost")]
    public int charge = 10;
    public int fireball = 20;
    public int holylight = 25;
    public int courageousStrike = 40;

    [Header("Character Animation")]
    // Player animation
    public Animator regenAnim;

    public Animator darkKnightAnim;
    public Animator bloodlustAuraAnim;

    public Animator witchAnim;

    public Animator reaperAnim;
    public Animator frenzyAuraAnim;

    /// <summary>
    /// Start hides the two roots that do not match characterValue or mobValue, leaving only the
    /// chosen character and enemy visible.
    /// </summary>
    public GameObject darkKnightSprites;
    public GameObject witchSprites;
    public GameObject reaperSprites;

    public Animator footSoldierAnim;

    public Animator sorcererAnim;

    public Animator paladinAnim;

    public GameObject footSoldierSprites;
    public GameObject sorcererSprites;
    public GameObject paladinSprites;


    [Header("Character Picture")]
    public Sprite[] playerSprites;
    public Sprite[] enemySprites;

    public Image playerImage;
    public Image enemyImage;

    [Header("SFX")]
    public AudioSource audioSource;
    /// <summary>
    /// Indices by use: 0 physical attacks, 1 regeneration, 2 buff skills, 3 magic attacks, 4 Dark
    /// Flame, 5 Holy Light, 6 Courageous Strike, 7 every hit reaction; at least eight clips are
    /// required.
    /// </summary>
    public AudioClip[] audioClip;

    /// <summary>
    /// A characterValue or mobValue outside 0 to 2 matches no branch, so all three sprite roots on
    /// that side stay active and the portrait image is left unchanged.
    /// </summary>
    private void Start()
    {
        // Player and enemy image
        if(GameManager.characterValue == 0)
        {
            witchSprites.gameObject.SetActive(false);
            reaperSprites.gameObject.SetActive(false);
            playerImage.sprite = playerSprites[0];
        }

        else if (GameManager.characterValue == 1)
        {
            darkKnightSprites.gameObject.SetActive(false);
            reaperSprites.gameObject.SetActive(false);
            playerImage.sprite = playerSprites[1];
        }

        else if(GameManager.characterValue == 2)
        {
            witchSprites.gameObject.SetActive(false);
            darkKnightSprites.gameObject.SetActive(false);
            playerImage.sprite = playerSprites[2];
        }

        if(GameManager.mobValue == 0)
        {
            sorcererSprites.gameObject.SetActive(false);
            paladinSprites.gameObject.SetActive(false);
            enemyImage.sprite = enemySprites[0];
        }

        else if (GameManager.mobValue == 1)
        {
            footSoldierSprites.gameObject.SetActive(false);
            paladinSprites.gameObject.SetActive(false);
            enemyImage.sprite = enemySprites[1];
        }

        else if (GameManager.mobValue == 2)
        {
            sorcererSprites.gameObject.SetActive(false);
            footSoldierSprites.gameObject.SetActive(false);
            enemyImage.sprite = enemySprites[2];
        }


        // Statistics initialization
        playerStats.SetAttributes();
        enemyStats.SetAttributes();
        playerStats.StatsComputation();
        enemyStats.StatsComputation();

        // Both sides start with full HP and MP.
        playerCurrentHP = playerStats.playerHP;
        enemyCurrentHP = enemyStats.enemyHP;
        playerCurrentMP = playerStats.playerMana;
        enemyCurrentMP = enemyStats.enemyMana;

        // HUD initialization
        playerHPSlider.maxValue = playerStats.playerHP;
        playerMPSlider.maxValue = playerStats.playerMana;

        enemyHPSlider.maxValue = enemyStats.enemyHP;
        enemyMPSlider.maxValue = enemyStats.enemyMana;

        // Who goes first?
        if (playerStats.playerSpeed > enemyStats.enemySpeed)
        {
            playerHighSpeed = true;
            playerTurn = true;
        }

        else if (playerStats.playerSpeed < enemyStats.enemySpeed)
        {
            enemyHighSpeed = true;
            enemyTurn = true;
            // When the enemy is faster it acts straight away from Start. This happens before
            // UpdateHP runs below.
            EnemyTurn();
        }

        else
        {
            playerTurn = true;
        }

        // Draws the starting bars; if the enemy already acted, its damage reaches the bar later
        // through DamageText's own UpdateHP call.
        UpdateHP();
    }

    /// <summary>
    /// Only mana is redrawn every frame; HP bars change only through UpdateHP, so they drop when
    /// the damage popup appears rather than at the moment HP is subtracted.
    /// </summary>
    public void Update()
    {
        // Mana bar value rendering
        playerMPSlider.value = playerCurrentMP;
        enemyMPSlider.value = enemyCurrentMP;

        playerMPSliderText.text = playerCurrentMP.ToString("0");
        enemyMPSliderText.text = enemyCurrentMP.ToString("0");
    }

    /// <summary>
    /// Runs one player action: lowers the action panel, dispatches on actionValue, then either
    /// grants a bonus action or starts the normal end-of-turn chain.
    /// </summary>
    public void PlayerTurn()
    {
        Debug.Log("===========Player Turn===========");
        playerTurn = false;
        
        // Window pop up
        if (!isPanelDown)
        {
            actionPanel.SetTrigger("Down");
            isPanelDown = true;
        }

        // Action value check for skill
        if (actionValue < 2)
        {
            PlayerGeneralAction();
        }
        else
        {
            switch(GameManager.characterValue)
            {
                // Dark Knight
                case 0:
                    DarkKnight();
                    break;
                // Witch
                case 1:
                    Witch();
                    break;
                // Reaper
                case 2:
                    Reaper();
                    break;
            }
        }

        // Double attack chance
        if(playerHighSpeed && doubleFirstTime && DoubleAttack(playerStats.playerSpeed, enemyStats.enemySpeed))
        {
            Debug.Log("========Double Attack========");
            doubleAttack.SetTrigger("Pop");

            doubleFirstTime = false;

            StartCoroutine(VictoryCheck2xPlayer());
            // Invoke finds the method by its string name, so renaming PlayerTrue would silently
            // stop playerTurn from being restored.
            Invoke("PlayerTrue", 2f);
        }
        else
        {
            // The end-of-turn chain eventually calls VictoryCheck, which hands the turn to the
            // enemy or ends the battle.
            StartCoroutine(PlayerEndTurn());
            doubleFirstTime = true;
        }
    }

    /// <summary>
    /// Runs one enemy action chosen by the AI; enemyTurn must already be true so formulas, delays
    /// and hit animations target the player.
    /// </summary>
    public void EnemyTurn()
    {
        Debug.Log("===========Enemy Turn===========");

        // Window pop up
        if (!isPanelDown)
        {
            actionPanel.SetTrigger("Down");
            isPanelDown = true;
        }
        
        // AI is choosing an action
        enemyActionValue = aiChoice.AiPick();
        Debug.Log("Enemy Action: " + enemyActionValue);

        // Enemy action value check for skill
        if (enemyActionValue < 2)
        {
            enemyIsSkill = false;
            EnemyGeneralAction();
        }
        else
        {
            // Marked as a skill before dispatch so EnemyEndTurn withholds passive mana regen; an
            // unknown mobValue performs nothing yet still counts as a skill.
            enemyIsSkill = true;
            switch (GameManager.mobValue)
            {
                // Foot Soldier
                case 0:
                    FootSoldier();
                    break;
                // Sorcerer
                case 1:
                    Sorcerer();
                    break;
                // Paladin
                case 2:
                    Paladin();
                    break;
            }
        }

        // Double attack chance
        if(enemyHighSpeed && doubleFirstTime && DoubleAttack(enemyStats.enemySpeed, playerStats.playerSpeed))
        {
            Debug.Log("========Double Attack========");
            doubleAttack.SetTrigger("Pop");
            doubleFirstTime = false;

            enemyTurn = true;
            
            StartCoroutine(VictoryCheck2xEnemy());
        }
        else
        {
            StartCoroutine(EnemyEndTurn());
            doubleFirstTime = true;
        }

    }

    /// <summary>
    /// Handles the two actions every character has: a physical attack that can miss, or a
    /// regeneration of HP and MP.
    /// </summary>
    public void PlayerGeneralAction()
    {
        // Attack
        if(actionValue == 0)
        {
            PlayerAttackAnimation();

            // MissCalculation returns true on a hit, so damage is applied only in this branch.
            if (MissCalculation(playerStats.playerHitChance, enemyStats.enemyDodge))
            {
                StartCoroutine(HitAnimation());
                // HP is lowered at once, but the bar and damage text update only after the
                // animation delay inside DamageText.
                enemyCurrentHP -= DamageCalculation(playerStats.playerPhysicalDamage, enemyStats.enemyPhysicalDefense, playerStats.playerCritRate,
                            playerStats.playerCritDamage, enemyCurrentHP);
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(enemyDamageText, enemyDamageAnim));
                Debug.Log("Miss");
            }
        }

        // Regenerate
        else if(actionValue == 1)
        {
            audioSource.clip = audioClip[1];
            audioSource.Play();

            // AllRegen writes straight into the current HP and MP fields through ref and records
            // the gains in tempHP and tempMP for RegenPop.
            AllRegen(ref playerCurrentHP, playerStats.playerHP, ref playerCurrentMP, playerStats.playerManaRegen, playerStats.playerMana,
                    playerStats.playerIntelligence);
            regenAnim.SetTrigger("PlayerRegen");

            StartCoroutine(RegenPop(playerHPText, playerMPText, playerHPAnim, playerMPAnim));
        }
    }

    /// <summary>
    /// Action 2 is Heavy Slash, a boosted physical hit; action 3 applies or extends Bloodlust
    /// without dealing damage.
    /// </summary>
    public void DarkKnight()
    {
        // Dark Knight basic attack, or Heavy Slash skill
        if(actionValue == 2) 
        {
            PlayerSkillAnimation();

            if (MissCalculation(playerStats.playerHitChance, enemyStats.enemyDodge))
            {
                StartCoroutine(HitAnimation());
                enemyCurrentHP -= HeavySlash(playerStats.playerPhysicalDamage, enemyStats.enemyPhysicalDefense, 
                            playerStats.playerCritRate, playerStats.playerCritDamage, enemyCurrentHP);
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(enemyDamageText, enemyDamageAnim));
                Debug.Log("Miss");
            }
        }

        // Skill to regenerate 40% of the damage dealt
        else if (actionValue == 3) 
        {
            Lifesteal();

            audioSource.clip = audioClip[2];
            audioSource.Play();
        }
    }

    /// <summary>
    /// Action 2 is Hallow Dead, a magic hit that also lowers enemy stats; action 3 is Dark Flame,
    /// which cannot miss and starts Burn.
    /// </summary>
    public void Witch()
    {
        // Witch basic attack, or Hallow Dead skill
        if (actionValue == 2) 
        {
            PlayerSkillAnimation();

            if (MissCalculation(playerStats.playerHitChance, enemyStats.enemyDodge))
            {
                StartCoroutine(HitAnimation());
                enemyCurrentHP -= HallowDead(playerStats.playerMagicDamage, enemyStats.enemyMagicDefense, 
                            playerStats.playerCritRate, playerStats.playerCritDamage, enemyCurrentHP);
                // The debuff is applied only when the hit lands; a miss leaves the enemy's stats
                // untouched.
                Debuff();
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));
            }
            else
            {
                StartCoroutine(MissText(enemyDamageText, enemyDamageAnim));
                Debug.Log("Miss");
            }
        }
        
        // Ultimate: Dark flame is engulfing the enemy with burning effect.
        else if(actionValue == 3) 
        {
            PlayerUlimateAnimation();

            // Dark Flame skips MissCalculation, so the hit animation, damage and burn are always
            // applied.
            StartCoroutine(HitAnimation());
            enemyCurrentHP -= DarkFlame(playerStats.playerMagicDamage, enemyStats.enemyMagicDefense, enemyCurrentHP);
            Burn();
            StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));
        }
    }

    /// <summary>
    /// Action 2 is Death Scythe, an ordinary physical hit that adds Bleed when it lands; action 3
    /// grants Frenzy.
    /// </summary>
    public void Reaper()
    {
        // Reaper basic attack, or Death Scythe skill
        if(actionValue == 2)
        {
            PlayerSkillAnimation();

            if (MissCalculation(playerStats.playerHitChance, enemyStats.enemyDodge))
            {
                StartCoroutine(HitAnimation());
                enemyCurrentHP -= DamageCalculation(playerStats.playerPhysicalDamage, enemyStats.enemyPhysicalDefense, 
                            playerStats.playerCritRate, playerStats.playerCritDamage, enemyCurrentHP);
                Bleed();
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(enemyDamageText, enemyDamageAnim));
                Debug.Log("Miss");
            }
        }

        // Frenzy buff skill
        else if(actionValue == 3)
        {
            FrenzyBuff();

            audioSource.clip = audioClip[2];
            audioSource.Play();
        }
    }

    /// <summary>
    /// Mirrors PlayerGeneralAction for the enemy, using the enemy's stats as attacker and the
    /// player's as defender.
    /// </summary>
    public void EnemyGeneralAction()
    {
        // Attack
        if (enemyActionValue == 0)
        {
            EnemyAttackAnimation();

            if (MissCalculation(enemyStats.enemyHitChance, playerStats.playerDodge))
            {
                StartCoroutine(HitAnimation());
                playerCurrentHP -= DamageCalculation(enemyStats.enemyPhysicalDamage, playerStats.playerPhysicalDefense,
                                enemyStats.enemyCritRate, enemyStats.enemyCritDamage, playerCurrentHP);
                StartCoroutine(DamageText(playerDamageText, playerDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(playerDamageText, playerDamageAnim));
                Debug.Log("Miss");
            }
        }

        // Regeneration
        else if(enemyActionValue == 1)
        {
            audioSource.clip = audioClip[1];
            audioSource.Play();

            // Regeneration uses the enemy's intelligence for the HP gain, so a high-intelligence
            // enemy heals more per use.
            AllRegen(ref enemyCurrentHP, enemyStats.enemyHP, ref enemyCurrentMP, enemyStats.enemyManaRegen,enemyStats.enemyMana, 
                    enemyStats.enemyIntelligence);
            regenAnim.SetTrigger("EnemyRegen");

            StartCoroutine(RegenPop(enemyHPText, enemyMPText, enemyHPAnim, enemyMPAnim));
        }
    }

    /// <summary>
    /// Charge always applies its crit bonus, then costs charge mana whether it hits or misses.
    /// </summary>
    public void FootSoldier()
    {
        // Foot Soldier Charge skill
        if (enemyActionValue == 2)
        {
            EnemySkillAnimation();

            if (MissCalculation(enemyStats.enemyHitChance, playerStats.playerDodge))
            {
                StartCoroutine(HitAnimation());
                playerCurrentHP -= Charge(enemyStats.enemyPhysicalDamage, playerStats.playerPhysicalDefense, enemyStats.enemyCritRate,
                            enemyStats.enemyCritDamage, playerCurrentHP);
                StartCoroutine(DamageText(playerDamageText, playerDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(playerDamageText, playerDamageAnim));
                Debug.Log("Miss");
            }
            enemyCurrentMP -= charge;
        }
    }

    public void Sorcerer()
    {
        // Sorcerer Fireball skill
        if (enemyActionValue == 2)
        {
            EnemySkillAnimation();

            if (MissCalculation(enemyStats.enemyHitChance, playerStats.playerDodge)) 
            {
                StartCoroutine(HitAnimation());
                playerCurrentHP -= Fireball(enemyStats.enemyMagicDamage, playerStats.playerMagicDefense, enemyStats.enemyCritRate,
                            enemyStats.enemyCritDamage, playerCurrentHP);
                StartCoroutine(DamageText(playerDamageText, playerDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(playerDamageText, playerDamageAnim));
                Debug.Log("Miss");
            }
            enemyCurrentMP -= fireball;
        }
    }

    /// <summary>
    /// Holy Light deals magic damage and then always heals the Paladin, even on a miss; Courageous
    /// Strike cannot miss and applies Holy Bind.
    /// </summary>
    public void Paladin()
    {
        // Paladin Holy Light skill with heal
        if (enemyActionValue == 2)
        {
            EnemySkillAnimation();

            if (MissCalculation(enemyStats.enemyHitChance, playerStats.playerDodge))
            {
                StartCoroutine(HitAnimation());
                playerCurrentHP -= HolyLight(enemyStats.enemyMagicDamage, playerStats.playerMagicDefense, enemyStats.enemyCritRate,
                            enemyStats.enemyCritDamage, playerCurrentHP);
                StartCoroutine(DamageText(playerDamageText, playerDamageAnim));
            }

            else
            {
                StartCoroutine(MissText(playerDamageText, playerDamageAnim));
                Debug.Log("Miss");
            }

            enemyCurrentMP -= holylight;
            // The heal runs after the damage, so HolyHeal overwrites tempHP; the heal popup is
            // shown immediately, not through a delayed coroutine.
            enemyCurrentHP += HolyHeal(enemyStats.enemyConstitution, enemyCurrentHP, enemyStats.enemyHP);
            HPHealText(enemyHPText, enemyHPAnim);
        }

        // Ultimate: Courageous Strike - This move applies the "Holy Bind" effect to the player
        else if(enemyActionValue == 3)
        {
            EnemyUltimateAnimation();

            StartCoroutine(HitAnimation());
            // Like Dark Flame, this ultimate skips MissCalculation, so damage and Holy Bind always
            // land.
            playerCurrentHP -= CourageousStrike(enemyStats.enemyMagicDamage, playerStats.playerMagicDefense, enemyStats.enemyCritRate,
                        enemyStats.enemyCritDamage, playerCurrentHP);
            HolyBind();
            StartCoroutine(DamageText(playerDamageText, playerDamageAnim));
            enemyCurrentMP -= courageousStrike;
        }
    }

    // Damage calculation for normal attacks
    public float DamageCalculation(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        // Random.Range with int arguments excludes the upper bound, giving 1 to 100, so a crit
        // rate of 25 crits on rolls 1 to 25, which is 25%.
        int critRate = Random.Range(1, 101);  // 1% - 100%
        float critDamage = 0f;

        // Crit happens
        if ((int)attackerCritRate >= critRate)
        {
            critDamage = attackerDamage + (attackerDamage * attackerCritDamage);
        }

        // Crit not happened
        else
        {
            critDamage = attackerDamage;
        }

        // Damage dealt by the attacker
        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        // Check if damage is greater than defender's current HP
        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        // Check lifesteal status
        if(playerLifesteal && enemyTurn == false)
        {
            Bloodlust();
        }

        return damage;
    }

    // Miss calculation
    public bool MissCalculation(float attackerHit, float defenderDodge)
    {
        int hit = Random.Range(1,101); //1% to 100%

        if((int)(attackerHit - defenderDodge) >= hit)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // Mana regeneration + Temporary mana reference
    public float ManaRegen(float manaRegen, float maxMana, float currentMana)
    {
        if((maxMana - currentMana) < manaRegen)
        {
            tempMP = maxMana - currentMana;

            return maxMana - currentMana;
        }

        else
        {
            tempMP = manaRegen;

            return manaRegen;
        }
    }

    // All attributes regeneration
    public void AllRegen(ref float currentHP, float maxHP, ref float currentMana, float manaRegen, float maxMana, float intelligence)
    {
        if(maxHP - currentHP < intelligence * 0.9f)
        {
            tempHP = maxHP - currentHP;
            currentHP += maxHP - currentHP;
        }
        else
        {
            currentHP += intelligence * 0.9f;
            tempHP = intelligence * 0.9f;
        }

        // The Regen action restores mana at the normal regen rate divided by 1.5
        if((maxMana - currentMana) < manaRegen / 1.5f)
        {
            tempMP = maxMana - currentMana;
            currentMana += (maxMana - currentMana);
        }

        else
        {
            currentMana += manaRegen / 1.5f;
            tempMP = manaRegen / 1.5f;
        }
    }

    // Heavy Slash skill
    public float HeavySlash(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        int critRate = Random.Range(1, 101); //1% - 100%
        float critDamage;

        if((int)attackerCritRate >= critRate)
        {
            critDamage = attackerDamage + attackerDamage * 0.4f + attackerDamage * attackerCritDamage; //Slice + Crit
        }
        else
        {
            critDamage = attackerDamage + attackerDamage * 0.4f;
        }

        float damage = critDamage - ( (critDamage/ defenderDefense) * 10 );

        if(defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        // Heals through Bloodlust whenever lifesteal is active; its only caller here is DarkKnight
        // on the player's turn.
        if (playerLifesteal)
        {
            Bloodlust();
        }
        return damage;
    }

    // Bloodlust Status calculation
    public void Bloodlust()
    {
        tempHP = tempDamage * 0.4f;

        if(playerStats.playerHP - playerCurrentHP < tempHP)
        {
            tempHP = playerStats.playerHP - playerCurrentHP;
        }

        playerCurrentHP += tempHP;

        HPHealText(playerHPText, playerHPAnim);
    }

    // Hallow Dead skill
    public float HallowDead(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        int critRate = Random.Range(1, 101); //1% - 100%
        float critDamage;

        if ((int)attackerCritRate >= critRate)
        {
            critDamage = attackerDamage + (attackerDamage * attackerCritDamage);
        }
        else
        {
            critDamage = attackerDamage;
        }

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Dark Flame Ultimate 
    public float DarkFlame(float attackerDamage, float defenderDefense, float defenderCurrentHP)
    {
        float critDamage;
        critDamage = attackerDamage + attackerDamage * 0.4f;

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Burn Status calculation
    public float BurnDamage(float attackerDamage, float defenderDefense, float defenderCurrentHP)
    {
        float critDamage;
        critDamage = attackerDamage * 0.5f; 

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Bleed status calculation
    public float BleedDamage(float attackerDamage, float defenderDefense, float defenderCurrentHP)
    {
        float critDamage;
        critDamage = attackerDamage * 0.35f;

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Charge skill
    public float Charge(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        int critRate = Random.Range(1, 101); //Not affected by Crit Rate
        float critDamage;

        critDamage = attackerDamage + attackerDamage * attackerCritDamage;

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Fireball skill
    public float Fireball(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        int critRate = Random.Range(1, 101); //1% - 100%
        float critDamage;

        if ((int)attackerCritRate >= critRate)
        {
            critDamage = attackerDamage + attackerDamage * attackerCritDamage;
        }
        else
        {
            critDamage = attackerDamage;
        }

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Holy Light skill
    public float HolyLight(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        int critRate = Random.Range(1, 101); //1% - 100%
        float critDamage;

        if ((int)attackerCritRate >= critRate)
        {
            critDamage = attackerDamage + attackerDamage * attackerCritDamage;
        }
        else
        {
            critDamage = attackerDamage;
        }

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Holy Heal skill
    public float HolyHeal(float attackerConstitution, float attackerCurrentHP, float attackerMaxHP)
    {
        float healAmount = attackerConstitution * 1.2f;

        // If the healing amount exceeds the maximum HP, cap the healing amount
        if (attackerMaxHP - attackerCurrentHP <= healAmount)
        {
            healAmount = attackerMaxHP - attackerCurrentHP;
        }

        tempHP = healAmount;
        return healAmount;
    }

    // Courageous Strike ultimate
    public float CourageousStrike(float attackerDamage, float defenderDefense, float attackerCritRate, float attackerCritDamage, float defenderCurrentHP)
    {
        float critDamage;
        critDamage = attackerDamage + attackerDamage * 0.8f;

        float damage = critDamage - ((critDamage / defenderDefense) * 10);

        if (defenderCurrentHP - damage <= 0)
        {
            damage = defenderCurrentHP;
        }

        Debug.Log("Damage: " + damage);
        tempDamage = damage;

        return damage;
    }

    // Double attack calculation
    public bool DoubleAttack(float higherSpeed, float lowerSpeed)
    {
        int chance = Random.Range(1,101);
        int neededChance = (int) ((( (higherSpeed / lowerSpeed) * 100) - 100) * 0.5f);

        if(chance <= neededChance)
        {
            //means double attack is triggered
            return true;
        }
        else
        {
            return false;
        }
    }

    // Status check
    public void StatusCheck()
    {
        // Destroy takes effect at the end of the frame, so the objects in this single snapshot
        // stay valid for every loop below.
        StatusEffect[] sf = FindObjectsOfType<StatusEffect>();

        // Player's status effect

        // Bloodlust
        if(playerLifesteal && enemyTurn == false)
        {
            if(lifeSteal01)
            {
                lifeSteal01 = false;
            }
            else
            {
                lifestealCount--;
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 0)
                {
                    if(lifestealCount == 0)
                    {
                        darkKnightAnim.SetBool("isBloodlust", false);
                        bloodlustAuraAnim.SetBool("isBloodlust", false);
                        playerLifesteal = false;
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = lifestealCount.ToString();
                    }
                }
            }
        }

        // Frenzy
        if (playerFrenzy && enemyTurn == false)
        {
            if (frenzy01)
            {
                frenzy01 = false;
            }
            else
            {
                frenzyCount--;
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 4)
                {
                    if (frenzyCount == 0)
                    {
                        reaperAnim.SetBool("isFrenzy", false);
                        frenzyAuraAnim.SetBool("isFrenzy", false);
                        playerFrenzy = false;
                        frenzy02 = false;
                        // Undoes the Frenzy stat boost, and clearing frenzy02 lets the next
                        // FrenzyBuff apply it again.
                        playerStats.RevertEffect();
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = frenzyCount.ToString();
                    }
                }
            }
        }

        // Holy Bind
        if (playerHolyBind && enemyTurn == false)
        {
            if (holyBind01)
            {
                holyBind01 = false;
            }
            else
            {
                holyBindCount--;
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 5)
                {
                    if (holyBindCount == 0)
                    {
                        playerHolyBind = false;
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = holyBindCount.ToString();
                    }
                }
            }
        }

        // Enemy's status effect
        // Debuff
        if (enemyDebuff && enemyTurn)
        {
            if (debuff01)
            {
                debuff01 = false;
            }
            else
            {
                debuffCount--;
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 1)
                {
                    if (debuffCount == 0)
                    {
                        enemyDebuff = false;
                        debuff02 = false;
                        enemyStats.RevertEffect();
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = debuffCount.ToString();
                    }
                }
            }
        }

        // Burn
        if (enemyBurn && enemyTurn)
        {
            if (burn01)
            {
                burn01 = false;
            }
            else
            {
                // Burn damage starts on the enemy turn after it was applied; isStatus makes
                // DamageText's AnimDurations call return no delay, since there is no attack
                // animation to wait for.
                EnemyHitAnimation();
                isStatus = true;

                enemyCurrentHP -= BurnDamage(playerStats.playerMagicDamage, enemyStats.enemyMagicDefense, enemyCurrentHP);
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));

                burnCount--;
                // A tick can defeat the enemy during its own turn, so a separate win check runs
                // 1.5 seconds later, alongside the player-defeat check that follows in
                // VictoryCheck.
                StartCoroutine(VictoryCheckStatusPlayer());
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 2)
                {
                    if (burnCount == 0)
                    {
                        enemyBurn = false;
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = burnCount.ToString();
                    }
                }
            }
        }

        // Bleed
        if (enemyBleed && enemyTurn)
        {
            if (bleed01)
            {
                bleed01 = false;
            }
            else
            {
                EnemyHitAnimation();
                isStatus = true;

                enemyCurrentHP -= BleedDamage(playerStats.playerPhysicalDamage, enemyStats.enemyPhysicalDefense, enemyCurrentHP);
                StartCoroutine(DamageText(enemyDamageText, enemyDamageAnim));

                bleedCount--;
                StartCoroutine(VictoryCheckStatusPlayer());
            }

            foreach (var status in sf)
            {
                if (status.statusValue == 3)
                {
                    if (bleedCount == 0)
                    {
                        enemyBleed = false;
                        Destroy(status.gameObject);
                    }
                    else
                    {
                        status.turnCount.text = bleedCount.ToString();
                    }
                }
            }
        }
    }

    // Bloodlust skill
    public void Lifesteal()
    {
        if(playerLifesteal == false)
        {
            Instantiate(statusPrefab[0], playerStatusPanel);
            darkKnightAnim.SetBool("isBloodlust", true);
            bloodlustAuraAnim.SetBool("isBloodlust", true);
            playerLifesteal = true;
        }

        lifestealCount += 3;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 0)
            {
                status.turnCount.text = lifestealCount.ToString();
            }
        }

        lifeSteal01 = true;
    }

    // Debuff skill
    public void Debuff()
    {
        if(enemyDebuff == false)
        {
            Instantiate(statusPrefab[1], enemyStatusPanel);

            if(debuff02 == false)
            {
                enemyStats.DebuffEffect();
                debuff02 = true;
            }

            enemyDebuff = true;
        }
        
        debuffCount += 2;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 1)
            {
                status.turnCount.text = debuffCount.ToString();
            }
        }

        debuff01 = true;
    }

    // Dark Flame ultimate
    public void Burn()
    {
        if(enemyBurn == false)
        {
            Instantiate(statusPrefab[2], enemyStatusPanel);
            enemyBurn = true;
        }

        burnCount += 2;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 2)
            {
                status.turnCount.text = burnCount.ToString();
            }
        }

        burn01 = true;
    }

    // Death Scythe skill
    public void Bleed()
    {
        if(enemyBleed == false)
        {
            Instantiate(statusPrefab[3], enemyStatusPanel);
            enemyBleed = true;
        }

        bleedCount += 3;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 3)
            {
                status.turnCount.text = bleedCount.ToString();
            }
        }

        bleed01 = true;
    }

    // Frenzy skill
    public void FrenzyBuff()
    {
        if(playerFrenzy == false)
        {
            Instantiate(statusPrefab[4], playerStatusPanel);
            if(frenzy02 == false)
            {
                playerStats.BuffEffect();
                frenzy02 = true;
            }

            playerFrenzy = true;
            reaperAnim.SetBool("isFrenzy", true);
            frenzyAuraAnim.SetBool("isFrenzy", true);
        }

        frenzyCount += 2;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 4)
            {
                status.turnCount.text = frenzyCount.ToString();
            }
        }

        frenzy01 = true;
    }

    // Holy Bind
    public void HolyBind()
    {
        if(playerHolyBind == false)
        {
            Instantiate(statusPrefab[5], playerStatusPanel);
            playerHolyBind = true;
        }

        holyBindCount += 3;

        foreach (var status in FindObjectsOfType<StatusEffect>())
        {
            if (status.statusValue == 5)
            {
                status.turnCount.text = holyBindCount.ToString();
            }
        }

        holyBind01 = true;
    }

    // HP Text Pop up
    public void HPHealText(TextMeshProUGUI hpText, Animator hpAnim)   // Top text
    {
        hpText.text = "+" + tempHP.ToString("0");
        hpAnim.SetTrigger("Pop");
    }

    // MP Text Pop up
    public void MPRegenText(TextMeshProUGUI mpText, Animator mpAnim)  // Bottom text
    {
        mpText.text = "+" + tempMP.ToString("0");
        mpAnim.SetTrigger("Pop");
    }

    // Mana status text
    public void ManaStatus()
    {
        manaStatusText.text = "Insufficient Mana!";
        manaStatus.SetTrigger("Pop");
    }

    // Bound status text
    public void BindText()
    {
        manaStatusText.text = "Cannot Use!";
        manaStatus.SetTrigger("Pop");
    }

    /// COROUTINES ///

    IEnumerator RegenPop(TextMeshProUGUI hpText, TextMeshProUGUI mpText, Animator hpAnim, Animator mpAnim)
    {
        HPHealText(hpText, hpAnim);
        UpdateHP();
        yield return new WaitForSeconds(0.5f);
        MPRegenText(mpText, mpAnim);
    }
    // Texts for Damage - Defender
    IEnumerator DamageText(TextMeshProUGUI damageText, Animator damageAnim)
    {
        AnimDurations();
        yield return new WaitForSeconds(animationDuration);

        damageText.text = "-" + tempDamage.ToString("0");
        damageAnim.SetTrigger("Pop");
        animationDuration = 0f;
        UpdateHP();
    }

    // Miss Texts - Defender
    IEnumerator MissText(TextMeshProUGUI damageText, Animator damageAnim)
    {
        AnimDurations();
        yield return new WaitForSeconds(animationDuration);

        damageText.text = "MISS";
        damageAnim.SetTrigger("Pop");
        animationDuration = 0f;
        UpdateHP();
    }

    // Character animation delay for taking damage
    IEnumerator HitAnimation()
    {
        AnimDurations();
        yield return new WaitForSeconds(animationDuration);

        if(enemyTurn)
        {
            PlayerHitAnimation();
        }
        else
        {
            EnemyHitAnimation();
        }
    }

    // Player end turn with check if player continues or not
    IEnumerator PlayerEndTurn()
    {
        yield return new WaitForSeconds(1.5f);
        // Player regen mana
        if (!playerIsSkill)
        {
            playerCurrentMP += ManaRegen(playerStats.playerManaRegen, playerStats.playerMana, playerCurrentMP);
            MPRegenText(playerMPText, playerMPAnim);
        }
        yield return new WaitForSeconds(2f);

        VictoryCheck();
    }

    // Enemy end turn with check if enemy continues or not
    IEnumerator EnemyEndTurn()
    {
        yield return new WaitForSeconds(1.5f);
        // Enemy regen mana
        if (!enemyIsSkill)
        {
            enemyCurrentMP += ManaRegen(enemyStats.enemyManaRegen, enemyStats.enemyMana, enemyCurrentMP);
            MPRegenText(enemyMPText, enemyMPAnim);
        }
        yield return new WaitForSeconds(1.5f);

        VictoryCheck();
    }

    // Player win check scene management when the double attack being triggered
    IEnumerator VictoryCheck2xPlayer()
    {
        yield return new WaitForSeconds(1.5f);
        if (enemyCurrentHP < 0.5)
        {
            if (GameManager.mobValue == 2)
            {
                Debug.Log("You Win");
                GameManager.isWin = true;
                SceneManager.LoadScene("End");
            }

            else
            {
                Debug.Log("You Win");
                SceneManager.LoadScene("Tilemap");
                GameManager.SetDeadEnemy();
            }

        }

        else if (enemyTurn == false && isPanelDown)
        {
            actionPanel.SetTrigger("Up");
            isPanelDown = false;
        }
    }

    // Victory check when status' damage is calculated
    IEnumerator VictoryCheckStatusPlayer()
    {
        yield return new WaitForSeconds(1.5f);

        if (enemyCurrentHP < 0.5)
        {
            if (GameManager.mobValue == 2)
            {
                Debug.Log("You Win");
                GameManager.isWin = true;
                SceneManager.LoadScene("End");
            }

            else
            {
                Debug.Log("You Win");
                SceneManager.LoadScene("Tilemap");
                GameManager.SetDeadEnemy();
            }
        }
    }

    // Enemy win check scene management when the double attack being triggered
    IEnumerator VictoryCheck2xEnemy()
    {
        yield return new WaitForSeconds(2f);
        if (playerCurrentHP < 0.5f)
        {
            Debug.Log("You Lose");
            GameManager.isWin = false;
            SceneManager.LoadScene("End");
        }

        yield return new WaitForSeconds(0.2f);
        EnemyTurn();
    }

    IEnumerator DelayEnemyAttack()
    {
        yield return new WaitForSeconds(3f);

        EnemyTurn();
    }

    /// END COROUTINES ///

    /// SCRIPT LINK ///

    public void AnimDurations()
    {
        // Player's durations for attack animation
        if(!enemyTurn && !isStatus)
        {
            if (GameManager.characterValue == 0)
            {
                animationDuration = 0.4f;
            }

            else if(GameManager.characterValue == 1)
            {
                animationDuration = 1.1f;
            }

            else if(GameManager.characterValue == 2)
            {
                animationDuration = 1.1f;
            }
        }

        // Enemy's durations for attack animation
        else if(enemyTurn && !isStatus)
        {
            if(GameManager.mobValue == 0)
            {
                animationDuration = 0.8f;
            }

            else if (GameManager.mobValue == 1)
            {
                animationDuration = 1f;
            }

            else if (GameManager.mobValue == 2)
            {
                if(enemyActionValue == 0 || enemyActionValue == 1)
                {
                    animationDuration = 0.8f;
                }

                else
                {
                    animationDuration = 1f;
                }
            }
        }

        // Status durations
        else if(isStatus)
        {
            animationDuration = 0f;
            isStatus = false;
        }
    }

    // Character prefab animation calling
    public void PlayerHitAnimation()
    {
        audioSource.clip = audioClip[7];
        audioSource.Play();
        if (GameManager.characterValue == 0)
        {
            darkKnightAnim.SetTrigger("Hit");
        }

        else if (GameManager.characterValue == 1)
        {
            witchAnim.SetTrigger("Hit");
        }
        
        else
        {
            reaperAnim.SetTrigger("Hit");
        }
    }

    public void PlayerAttackAnimation()
    {
        if (GameManager.characterValue == 0)
        {
            darkKnightAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }

        else if (GameManager.characterValue == 1)
        {
            witchAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[3];
            audioSource.Play();
        }

        else
        {
            reaperAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }
    }

    public void PlayerSkillAnimation()
    {
        if (GameManager.characterValue == 0)
        {
            darkKnightAnim.SetTrigger("Heavy");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }

        else if (GameManager.characterValue == 1)
        {
            witchAnim.SetTrigger("HallowDead");

            audioSource.clip = audioClip[3];
            audioSource.Play();
        }

        else
        {
            reaperAnim.SetTrigger("DeathScythe");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }
    }

    /// <summary>
    /// Only the Witch has a player ultimate animation; other characters' action 3 does not call
    /// this.
    /// </summary>
    public void PlayerUlimateAnimation()
    {
        if (GameManager.characterValue == 1)
        {
            witchAnim.SetTrigger("DarkFlame");

            audioSource.clip = audioClip[4];
            audioSource.Play();
        }
    }

    public void EnemyHitAnimation()
    {
        audioSource.clip = audioClip[7];
        audioSource.Play();

        if (GameManager.mobValue == 0)
        {
            footSoldierAnim.SetTrigger("Hit");
        }

        else if (GameManager.mobValue == 1)
        {
            sorcererAnim.SetTrigger("Hit");
        }

        else
        {
            paladinAnim.SetTrigger("Hit");
        }
    }

    public void EnemyAttackAnimation()
    {
        if (GameManager.mobValue == 0)
        {
            footSoldierAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }

        else if (GameManager.mobValue == 1)
        {
            sorcererAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[3];
            audioSource.Play();
        }

        else
        {
            paladinAnim.SetTrigger("Attack");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }
    }

    public void EnemySkillAnimation()
    {
        if (GameManager.mobValue == 0)
        {
            footSoldierAnim.SetTrigger("Charge");

            audioSource.clip = audioClip[0];
            audioSource.Play();
        }

        else if (GameManager.mobValue == 1)
        {
            sorcererAnim.SetTrigger("Fireball");

            audioSource.clip = audioClip[3];
            audioSource.Play();
        }

        else
        {
            paladinAnim.SetTrigger("HolyLight");

            audioSource.clip = audioClip[5];
            audioSource.Play();
        }
    }

    /// <summary>
    /// Only the Paladin has an enemy ultimate animation.
    /// </summary>
    public void EnemyUltimateAnimation()
    {
        if (GameManager.mobValue == 2)
        {
            paladinAnim.SetTrigger("Strike");

            audioSource.clip = audioClip[6];
            audioSource.Play();
        }
    }

    /// END SCRIPT LINK ///

    public void UpdateHP()
    {
        // HP sliders value rendering
        playerHPSliderText.text = playerCurrentHP.ToString("0");
        enemyHPSliderText.text = enemyCurrentHP.ToString("0");
        playerHPSlider.value = playerCurrentHP;
        enemyHPSlider.value = enemyCurrentHP;
    }

    // Scene management for victory check when the double attack not triggered
    public void VictoryCheck()
    {
        // End turn. Continue to next
        if (enemyTurn)
        {
            StatusCheck();

            if (playerCurrentHP < 0.5f)
            {
                Debug.Log("You Lose");

                GameManager.isWin = false;
                SceneManager.LoadScene("End");
            }

            else
            {
                // Passes the turn to the player and raises the panel; the next action waits for
                // PlayerTurn to be called.
                enemyTurn = false;
                playerTurn = true;
                if (isPanelDown)
                {
                    actionPanel.SetTrigger("Up");
                    isPanelDown = false;
                }
            }
        }

        else
        {
            StatusCheck();

            if (enemyCurrentHP < 0.5)
            {
                if (GameManager.mobValue == 2)
                {
                    Debug.Log("You Win");
                    GameManager.isWin = true;
                    SceneManager.LoadScene("End");
                }

                else
                {
                    Debug.Log("You Win");
                    SceneManager.LoadScene("Tilemap");
                    GameManager.SetDeadEnemy();
                }

            }

            else
            {
                // enemyTurn is set before EnemyTurn so its formulas, delays and hit animations all
                // treat the player as the defender.
                enemyTurn = true;
                EnemyTurn();
            }
        }
    }

    // Set player's turn bool to true (method for Invoke method in PlayerTurn method)
    public void PlayerTrue()
    {
        playerTurn = true;
    }
}
