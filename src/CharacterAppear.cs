/*
 * On start, activates one of the three character objects together with its matching Cinemachine
 * virtual camera. The choice comes from GameManager.characterValue.
 */
using UnityEngine;
using Cinemachine;

public class CharacterAppear : MonoBehaviour
{
    public GameObject CHAR1;
    public GameObject CHAR2;
    public GameObject CHAR3;

    public CinemachineVirtualCamera virtualCamera1;
    public CinemachineVirtualCamera virtualCamera2;
    public CinemachineVirtualCamera virtualCamera3;

    void Start()
    {
        Appear();
    }

    public void Appear()
    {
        // Values 0 and 1 pick the first two; any other value, including one out of range, falls
        // through to the third.
        if (GameManager.characterValue == 0)
        {
            CHAR1.SetActive(true);
            virtualCamera1.gameObject.SetActive(true);
        }
        else if (GameManager.characterValue == 1)
        {
            CHAR2.SetActive(true);
            virtualCamera2.gameObject.SetActive(true);
        }
        else
        {
            CHAR3.SetActive(true);
            virtualCamera3.gameObject.SetActive(true);
        }
    } 
}
