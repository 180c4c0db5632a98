/*
 * Registers with the engine a builder for each of seven scenes. Each builder makes the scene's
 * objects in code, fills the scripts' fields with placeholder art, UI parts and animators, and
 * maps button names to the script methods they trigger. Register must run before any scene loads,
 * because it also creates the character database that three of the builders read. On each load,
 * the wrapper from Add empties Buttons, runs the builder and prints the new names. Heroes (Dark
 * Knight, Witch, Reaper) and monsters (Foot Soldier, Sorcerer, Paladin) keep one order in every
 * builder, so index 0, 1 or 2 names the same one across scenes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code, as the scene assets would in Unity, and names the buttons
/// that each scene wires to its scripts.
/// </summary>
public static class Scenes
{
    // The loaded scene's buttons, by name.
    public static readonly Dictionary<string, Action> Buttons = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Created by Register and shared by the builders that read it. Its characters come in hero
    /// order, and the Tilemap builder indexes them 0 to 2.
    /// </summary>
    private static CharacterDatabase database;

    public static void Register()
    {
        database = ScriptableObject.CreateInstance<CharacterDatabase>();
        database.character = new[] { "Dark Knight", "Witch", "Reaper" }
            .Select(hero => new Character { CharacterName = hero, CharacterSprite = Art(hero) }).ToArray();

        // These are the names the scripts pass to ChangeScene. The engine matches them ignoring
        // case, and registering a name again replaces its builder.
        Add("Menu", Menu);
        Add("Characters", Characters);
        Add("CastleTilemap", Castle);
        Add("Tilemap", Overworld);
        Add("FaceOff", FaceOff);
        Add("Battle", Battle);
        Add("End", End);
    }

    private static void Add(string sceneName, Action build)
    {
        Engine.RegisterScene(sceneName, () =>
        {
            // Cleared first so that no button outlives its scene: once CastleTilemap, which adds
            // none, is built, Buttons is empty.
            Buttons.Clear();
            build();
            // Console.WriteLine is used because Engine.Show prints nothing while a scene is being
            // built, as one is here.
            Console.WriteLine("buttons: " + string.Join(", ", Buttons.Keys));
        });
    }

    // Makes an object holding one component of each given type.
    private static GameObject Make(string name, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        // Components are added in the given order, which is also the order in which the engine
        // starts and updates the behaviours, so it decides whose Start runs first.
        foreach (Type component in components)
        {
            gameObject.AddComponent(component);
        }
        return gameObject;
    }

    // Makes an object with one component and hands back the component.
    private static T Make<T>(string name) where T : Component
    {
        // A fresh object holds only its transform and this component, so the first T found is the
        // one just added.
        return Make(name, typeof(T)).GetComponent<T>();
    }

    // Blank placeholder art, named after what it shows.
    private static Sprite Art(string name)
    {
        return new Sprite(name, new Rect(0f, 0f, 32f, 32f));
    }

    private static Sprite[] Art(params string[] names)
    {
        return names.Select(Art).ToArray();
    }

    private static GameObject Hidden(GameObject gameObject)
    {
        // The object is inactive from the start: FindObjectsOfType and FindWithTag skip it, and
        // its behaviours get no Start or Update until it is shown.
        gameObject.SetActive(false);
        return gameObject;
    }

    private static GameObject At(GameObject gameObject, float x, float y)
    {
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    private static void Menu()
    {
        SelectionManager selection = Make<SelectionManager>("SelectionManager");
        selection.characterSprites = Art("Dark Knight", "Witch", "Reaper");
        selection.characterStats = Art("Dark Knight stats", "Witch stats", "Reaper stats");
        selection.characterImage = Make<Image>("Hero");
        selection.statsImage = Make<Image>("Stats");
        ArrowButton arrows = Make<ArrowButton>("Arrows");
        arrows.scene = Make<Animator>("Panels");
        SceneChanger changer = Make<SceneChanger>("SceneChanger");

        Buttons["Next"] = arrows.NextButton;
        Buttons["Prev"] = arrows.PrevButton;
        Buttons["Select"] = arrows.Selection;
        Buttons["Confirm"] = arrows.ConfirmDown;
        Buttons["Cancel"] = arrows.ConfirmationUp;
        Buttons["Back"] = arrows.BackToStart;
        Buttons["Play"] = () =>
        {
            changer.ReviveEnemy();
            changer.ChangeScene("CastleTilemap");
        };
        Buttons["Characters"] = () => changer.ChangeScene("Characters");
        Buttons["Quit"] = changer.QuitGame;
    }

    private static void Characters()
    {
        CharacterManager manager = Make<CharacterManager>("CharacterManager");
        // Paging here goes through the three characters that Register created.
        manager.characterDB = database;
        manager.nameText = Make<TextMeshProUGUI>("Name");
        manager.artworksprite = Make<SpriteRenderer>("Artwork");
        SceneChanger changer = Make<SceneChanger>("SceneChanger");

        Buttons["Next"] = manager.nextOption;
        Buttons["Back"] = manager.BackOption;
        Buttons["Done"] = () => changer.ChangeScene("Menu");
    }

    private static void Castle()
    {
        Make<CastleMap>("CastleMap");
        // The chooser draws on this object's own SpriteRenderer, and the Player tag lets
        // FindWithTag and CompareTag find the object.
        GameObject player = Make("Player", typeof(PlayerMovement), typeof(Animator), typeof(SpriteRenderer), typeof(Collider2D), typeof(Chosen));
        player.tag = "Player";
        Chosen chosen = player.GetComponent<Chosen>();
        chosen.characterDB = database;
        chosen.artworksprite = player.GetComponent<SpriteRenderer>();
        Make<CameraFollow>("Camera").target = player.transform;
        // The player starts at the origin and the door 4 units below it. The engine sends
        // OnTriggerEnter2D to TpScenes only once the two come closer than the sum of their
        // collider radii.
        At(Make("Door", typeof(TpScenes), typeof(Collider2D)), 0f, -4f);
    }

    private static void Overworld()
    {
        BattleMap map = Make<BattleMap>("BattleMap");
        CharacterAppear appear = Make<CharacterAppear>("CharacterAppear");
        // One hidden hero per database character, in database order; none is found, started or
        // updated until shown.
        GameObject[] heroes = database.character
            .Select(hero => Hidden(Make(hero.CharacterName, typeof(PlayerMovement), typeof(Animator), typeof(Collider2D)))).ToArray();
        foreach (GameObject hero in heroes)
        {
            hero.tag = "Player";
        }
        // The map and CharacterAppear get the same objects. Indexes 0 to 2 need at least three
        // characters in the database, or this throws IndexOutOfRangeException.
        map.player1 = appear.CHAR1 = heroes[0];
        map.player2 = appear.CHAR2 = heroes[1];
        map.player3 = appear.CHAR3 = heroes[2];
        // The cameras start hidden and follow the order of CHAR1 to CHAR3.
        appear.virtualCamera1 = Hidden(Make("Dark Knight camera", typeof(CinemachineVirtualCamera))).GetComponent<CinemachineVirtualCamera>();
        appear.virtualCamera2 = Hidden(Make("Witch camera", typeof(CinemachineVirtualCamera))).GetComponent<CinemachineVirtualCamera>();
        appear.virtualCamera3 = Hidden(Make("Reaper camera", typeof(CinemachineVirtualCamera))).GetComponent<CinemachineVirtualCamera>();

        string[] monsters = { "Foot Soldier", "Sorcerer", "Paladin" };
        // Row i holds monster i's x and y: Foot Soldier at (55, 15), Sorcerer at (49, 21), Paladin
        // at (43, 15).
        float[,] places = { { 55f, 15f }, { 49f, 21f }, { 43f, 15f } };
        for (int i = 0; i < monsters.Length; i++)
        {
            MOBS mob = At(Make(monsters[i], typeof(MOBS), typeof(Collider2D)), places[i, 0], places[i, 1]).GetComponent<MOBS>();
            // Both fields take the index, so the Foot Soldier is 0, the Sorcerer 1 and the Paladin
            // 2, the same order as FaceOff's mob0 to mob2 and Battle's enemy sprites.
            mob.mobID = i;
            mob.mobValue = i;
        }
        // The gate with GoBackCastle sits at (49, 10), lower than all three monsters.
        At(Make("Gate", typeof(GoBackCastle), typeof(Collider2D)), 49f, 10f);
        AddPause(false);
    }

    // The pause panel with its dimming image and its buttons; a battle can also retreat.
    private static void AddPause(bool retreat)
    {
        Pause pause = Make<Pause>("Pause");
        pause.panelAnim = Make<Animator>("Pause panel");
        pause.image = Make<Image>("Dim");
        // Pause, Resume and Retreat all act on this one SceneChanger, made together with the
        // pause.
        SceneChanger changer = Make<SceneChanger>("SceneChanger");
        Buttons["Pause"] = () =>
        {
            pause.PanelDown();
            changer.GamePause();
        };
        Buttons["Resume"] = () =>
        {
            pause.PanelUp();
            changer.Unpause();
        };
        // Only the Battle builder passes true, so only a battle offers Retreat.
        if (retreat)
        {
            Buttons["Retreat"] = () =>
            {
                changer.Unpause();
                pause.Retreat();
            };
        }
    }

    private static void FaceOff()
    {
        // These are bare objects with no components, in hero and monster order; as new GameObjects
        // they join the scene active.
        FaceOff faceOff = Make<FaceOff>("FaceOff");
        faceOff.char0 = new GameObject("Dark Knight");
        faceOff.char1 = new GameObject("Witch");
        faceOff.char2 = new GameObject("Reaper");
        faceOff.mob0 = new GameObject("Foot Soldier");
        faceOff.mob1 = new GameObject("Sorcerer");
        faceOff.mob2 = new GameObject("Paladin");
    }

    private static void Battle()
    {
        // AIChoice comes first: BattleScript's Start may call the AI at once.
        GameObject battleObject = Make("Battle", typeof(AIChoice), typeof(BattleScript), typeof(PlayerStats), typeof(EnemyStats));
        BattleScript battle = battleObject.GetComponent<BattleScript>();
        battle.aiChoice = battleObject.GetComponent<AIChoice>();
        battle.playerStats = battleObject.GetComponent<PlayerStats>();
        battle.enemyStats = battleObject.GetComponent<EnemyStats>();

        battle.playerHPSlider = Make<Slider>("Player HP bar");
        battle.playerMPSlider = Make<Slider>("Player MP bar");
        battle.enemyHPSlider = Make<Slider>("Enemy HP bar");
        battle.enemyMPSlider = Make<Slider>("Enemy MP bar");
        battle.playerHPSliderText = Make<TextMeshProUGUI>("Player HP");
        battle.playerMPSliderText = Make<TextMeshProUGUI>("Player MP");
        battle.enemyHPSliderText = Make<TextMeshProUGUI>("Enemy HP");
        battle.enemyMPSliderText = Make<TextMeshProUGUI>("Enemy MP");
        battle.actionPanel = Make<Animator>("Action panel");

        battle.playerDamageText = Make<TextMeshProUGUI>("Player damage");
        battle.playerHPText = Make<TextMeshProUGUI>("Player HP gain");
        battle.playerMPText = Make<TextMeshProUGUI>("Player MP gain");
        battle.enemyDamageText = Make<TextMeshProUGUI>("Enemy damage");
        battle.enemyHPText = Make<TextMeshProUGUI>("Enemy HP gain");
        battle.enemyMPText = Make<TextMeshProUGUI>("Enemy MP gain");
        // Each floating text gets its Animator on its own object, which already carries a
        // RectTransform from the TextMeshProUGUI.
        battle.playerDamageAnim = battle.playerDamageText.gameObject.AddComponent<Animator>();
        battle.playerHPAnim = battle.playerHPText.gameObject.AddComponent<Animator>();
        battle.playerMPAnim = battle.playerMPText.gameObject.AddComponent<Animator>();
        battle.enemyDamageAnim = battle.enemyDamageText.gameObject.AddComponent<Animator>();
        battle.enemyHPAnim = battle.enemyHPText.gameObject.AddComponent<Animator>();
        battle.enemyMPAnim = battle.enemyMPText.gameObject.AddComponent<Animator>();
        battle.doubleAttack = Make<Animator>("Double attack");
        battle.manaStatusText = Make<TextMeshProUGUI>("Mana status");
        battle.manaStatus = battle.manaStatusText.gameObject.AddComponent<Animator>();

        // Status icons are prefabs, each with its own turn-count text.
        battle.playerStatusPanel = new GameObject("Player status panel").transform;
        battle.enemyStatusPanel = new GameObject("Enemy status panel").transform;
        // Index i is both the icon's statusValue and its slot in statusPrefab: Bloodlust is 0,
        // Burn 2 and Holy Bind 5.
        string[] statuses = { "Bloodlust", "Debuff", "Burn", "Bleed", "Frenzy", "Holy Bind" };
        battle.statusPrefab = new GameObject[statuses.Length];
        for (int i = 0; i < statuses.Length; i++)
        {
            StatusEffect status = Make(statuses[i], typeof(Image), typeof(StatusEffect)).GetComponent<StatusEffect>();
            status.GetComponent<Image>().sprite = Art(statuses[i]);
            status.statusValue = i;
            status.turnCount = Make<TextMeshProUGUI>(statuses[i] + " turns");
            // As a child, the text is copied along with the icon. Because turnCount points inside
            // the prefab, Instantiate redirects each clone's turnCount to the clone's own text.
            status.turnCount.transform.parent = status.transform;
            // MakeAsset takes the icon and its text out of the scene, so only instantiated copies
            // are found, started or updated.
            battle.statusPrefab[i] = Engine.MakeAsset(status.gameObject);
        }

        battle.regenAnim = Make<Animator>("Regen");
        battle.darkKnightAnim = Make<Animator>("Dark Knight");
        battle.bloodlustAuraAnim = Make<Animator>("Bloodlust aura");
        battle.witchAnim = Make<Animator>("Witch");
        battle.reaperAnim = Make<Animator>("Reaper");
        battle.frenzyAuraAnim = Make<Animator>("Frenzy aura");
        battle.footSoldierAnim = Make<Animator>("Foot Soldier");
        battle.sorcererAnim = Make<Animator>("Sorcerer");
        battle.paladinAnim = Make<Animator>("Paladin");
        // Each character's sprite object is its animator's object, so both fields name one object.
        battle.darkKnightSprites = battle.darkKnightAnim.gameObject;
        battle.witchSprites = battle.witchAnim.gameObject;
        battle.reaperSprites = battle.reaperAnim.gameObject;
        battle.footSoldierSprites = battle.footSoldierAnim.gameObject;
        battle.sorcererSprites = battle.sorcererAnim.gameObject;
        battle.paladinSprites = battle.paladinAnim.gameObject;

        battle.playerSprites = Art("Dark Knight portrait", "Witch portrait", "Reaper portrait");
        battle.enemySprites = Art("Foot Soldier portrait", "Sorcerer portrait", "Paladin portrait");
        battle.playerImage = Make<Image>("Player portrait");
        battle.enemyImage = Make<Image>("Enemy portrait");
        battle.audioSource = Make<AudioSource>("Audio");
        // Clip indexes follow this list: slash is 0, magic 3 and hit 7.
        battle.audioClip = new[] { "slash", "regenerate", "buff", "magic", "dark flame", "holy light", "courageous strike", "hit" }
            .Select(sound => new AudioClip(sound)).ToArray();

        string[] actions = { "Attack", "Regenerate", "Skill", "Ultimate" };
        Image[] images = new Image[actions.Length];
        for (int i = 0; i < actions.Length; i++)
        {
            ActionButton button = Make(actions[i], typeof(Image), typeof(ActionButton)).GetComponent<ActionButton>();
            // action is the index: Attack 0, Regenerate 1, Skill 2, Ultimate 3. Each button is
            // pressed by its action's name.
            button.action = i;
            images[i] = button.GetComponent<Image>();
            Buttons[actions[i]] = button.buttonClick;
        }
        ButtonImages buttonImages = Make<ButtonImages>("ButtonImages");
        // ButtonImages gets the Attack, Skill and Ultimate images, indexes 0, 2 and 3. Each hero's
        // image set lists attack, skill and ultimate in that order.
        buttonImages.attackButton = images[0];
        buttonImages.skillButton = images[2];
        buttonImages.ultimateButton = images[3];
        buttonImages.darkKnightImages = Art("Dark Knight attack", "Dark Knight skill", "Dark Knight ultimate");
        buttonImages.witchImages = Art("Witch attack", "Witch skill", "Witch ultimate");
        buttonImages.reaperImages = Art("Reaper attack", "Reaper skill", "Reaper ultimate");
        AddPause(true);
    }

    private static void End()
    {
        EndCondition end = Make<EndCondition>("EndCondition");
        // Both outcome objects start hidden.
        end.Win = Hidden(new GameObject("Win"));
        end.Lose = Hidden(new GameObject("Lose"));
        SceneChanger changer = Make<SceneChanger>("SceneChanger");
        Buttons["Menu"] = () => changer.ChangeScene("Menu");
        Buttons["Quit"] = changer.QuitGame;
    }
}
