/*
 * Moves the player from the Horizontal and Vertical input axes unless GameManager.isPause is set,
 * and drives the Animator's movement parameters. On any trigger contact outside the castle, it
 * records the position into GameManager so the battle map can restore it.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public static int PlayerTag = 1; // First Player Tag (FOR DIALOGUE)
    public float moveSpeed = 5f;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (!GameManager.isPause)
        {
            float moveHorizontal = Input.GetAxis("Horizontal");
            float moveVertical = Input.GetAxis("Vertical");
            Vector3 movement = new Vector3(moveHorizontal, moveVertical, 0f);

            transform.Translate(movement * moveSpeed * Time.deltaTime);

            if (movement != Vector3.zero)
            {
                animator.SetBool("isMoving", true);
                animator.SetFloat("MoveX", moveHorizontal);
                animator.SetFloat("MoveY", moveVertical);
                // Mathf.Sign returns 1 for 0, so purely vertical movement faces the sprite right,
                // while negative horizontal input flips it left.
                transform.localScale = new Vector3(Mathf.Sign(moveHorizontal), 1f, 1f);
            }
            else
            {
                animator.SetBool("isMoving", false);
            }
        }
    }

    /// <summary>
    /// This fires for every trigger, so the saved spot is wherever the player stood when touching a
    /// mob or an exit, before the scene changes.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        Vector3 pos = transform.position;
        if (!GameManager.isCastle)
        {
            GameManager.playerX = pos.x;
            GameManager.playerY = pos.y;
            GameManager.playerZ = pos.z;
        }
        
    }
}
