/*
 * Picks the attack, skill and ultimate button sprites for the selected character from
 * GameManager.characterValue. It then resizes each button's RectTransform to the pixel size of its
 * sprite. Each sprite array needs at least three entries: index 0 for attack, 1 for skill and 2
 * for ultimate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonImages : MonoBehaviour
{
    public Sprite[] darkKnightImages;
    public Sprite[] witchImages;
    public Sprite[] reaperImages;
    public Image attackButton;
    public Image skillButton;
    public Image ultimateButton;
    // Start is called before the first frame update
    void Start()
    {
        RectTransform r1 = attackButton.GetComponent<RectTransform>();
        RectTransform r2 = skillButton.GetComponent<RectTransform>();
        RectTransform r3 = ultimateButton.GetComponent<RectTransform>();

        // A characterValue outside 0..2 leaves the sprites set in the editor, and the resize below
        // still uses those.
        if (GameManager.characterValue == 0)
        {
            attackButton.sprite = darkKnightImages[0];
            skillButton.sprite = darkKnightImages[1];
            ultimateButton.sprite = darkKnightImages[2];
        }
        else if (GameManager.characterValue == 1)
        {
            attackButton.sprite = witchImages[0];
            skillButton.sprite = witchImages[1];
            ultimateButton.sprite = witchImages[2];
        }
        else if (GameManager.characterValue == 2)
        {
            attackButton.sprite = reaperImages[0];
            skillButton.sprite = reaperImages[1];
            ultimateButton.sprite = reaperImages[2];
        }

        // The resize runs after the sprite choice so it matches the new sprite; for example, a
        // 64×32 sprite gives a 64×32 button.
        r1.sizeDelta = new Vector2(attackButton.sprite.rect.width, attackButton.sprite.rect.height);
        r2.sizeDelta = new Vector2(skillButton.sprite.rect.width, skillButton.sprite.rect.height);
        r3.sizeDelta = new Vector2(ultimateButton.sprite.rect.width, ultimateButton.sprite.rect.height);
    }
}
