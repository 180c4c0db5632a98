/*
 * Sends one battle action from a UI button to the shared BattleScript, charges its mana cost and
 * tints the button. Start finds BattleScript and the Image, then ManaConfig sets the cost from the
 * chosen character and this button's action. A click acts only on the player's turn when MP covers
 * the cost. Update repaints every frame.
 */
using UnityEngine;

public class ActionButton : MonoBehaviour
{
    public int action; // 0 = regular attack, 1 = moderate attack, 2 = defend attack, 3 = powerful attack.
    public float manaCost;
    private BattleScript battleScript;
    private UnityEngine.UI.Image image;
    // Start is called before the first frame update
    void Start()
    {
        battleScript = FindObjectOfType<BattleScript>();
        image = GetComponent<UnityEngine.UI.Image>();
        ManaConfig();
    }

    public void buttonClick() // Method to handle the button click event
    {
        if (battleScript.playerTurn)
        {
            if (battleScript.playerCurrentMP >= manaCost)
            {
                // While the player is bound, action 1 is blocked: BindText is shown and no mana is
                // spent.
                if (battleScript.playerHolyBind && action == 1)
                {
                    battleScript.BindText();
                }
                else
                {
                    battleScript.actionValue = action;
                    // PlayerTurn runs before the cost is subtracted, so it still sees the MP total
                    // from before this action.
                    battleScript.PlayerTurn();
                    battleScript.playerCurrentMP -= manaCost;
                    // Actions 2 and 3 are flagged as skills; 0 and 1 are not.
                    if (action > 1)
                        battleScript.playerIsSkill = true;
                    else
                    battleScript.playerIsSkill = false;
                }
            }
            else {
                battleScript.ManaStatus();
            }
        }
    }
    public void ManaConfig() {
        // Actions 0 and 1 always end at zero cost. Actions 2 and 3 get a fixed cost per character,
        // for example Mage with action 3 gives 50. Any other action keeps its inspector value.
        if (action == 0 || action == 1) {
            manaCost = 0;
        }
        switch (GameManager.characterValue) {
            // action == 2? defensive move cost : action == 3 ? offensive move cost : damage default to original value
            // Monk
            case 0: 
                manaCost = (action == 2)? 15 : (action == 3)? 30 : manaCost;
                break;
            // Mage
            case 1:
                manaCost = (action == 2)? 20 : (action == 3)? 50 : manaCost;
                break;
            // Knight
            case 2:
                manaCost = (action == 2)? 15 : (action == 3)? 35 : manaCost;
                break;
            default:
               Debug.LogWarning("Unknown character value: " + GameManager.characterValue);
               break;
        }
    }
    public void Update() {
        if (battleScript.playerCurrentMP < manaCost) {
            image.color = Color.red;
        }
        else {
            image.color = Color.white;
        }
        // This check runs after the mana tint, so for action 1 the bind state decides the final
        // colour.
        if (battleScript.playerHolyBind == true && action == 1) {
            image.color = Color.red;
        }
        else if (battleScript.playerHolyBind == false && action == 1) {
            image.color = Color.white;
        }
    }
}
