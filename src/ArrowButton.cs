/*
 * Steps the shared SelectionManager index through three slots with wraparound, and fires Animator
 * triggers for the menu transitions. Start has to run before any button handler, because the
 * handlers use the manager it finds. SelectionManager then applies the new index on its next
 * frame.
 */
using UnityEngine;

public class ArrowButton : MonoBehaviour
{
    SelectionManager selectionManager;
    public Animator scene;

    void Start()
    {
        selectionManager = FindObjectOfType<SelectionManager>();
    }

    public void NextButton()
    {
        // Wraps at the top: 2 goes to 0, otherwise one is added, giving 0→1→2→0.
        if (selectionManager.value == 2)
        {
            selectionManager.value = 0;
        }
        else
        {
            selectionManager.value += 1;
        }
    }

    public void PrevButton()
    {
        // Wraps at the bottom: 0 goes to 2, otherwise one is subtracted.
        if (selectionManager.value == 0)
        {
            selectionManager.value = 2;
        }
        else
        {
            selectionManager.value -= 1;
        }
    }

    public void Selection()
    {
        scene.SetTrigger("Selection");
    }

    public void ConfirmDown()
    {
        scene.SetTrigger("ConfirmDown");
    }

    public void ConfirmationUp()
    {
        scene.SetTrigger("ConfrimUp");
    }

    public void BackToStart()
    {
        scene.SetTrigger("Start");
    }
}
