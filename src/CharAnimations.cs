/*
 * Only holds an Animator reference assigned in the inspector.
 */
using UnityEngine;

public class CharAnimations : MonoBehaviour
{
    public Animator deathKnightAnim;
}
