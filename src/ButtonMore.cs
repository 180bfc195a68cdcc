/*
 * Makes the attached UI Button load the scene named MoreGameScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMore : MonoBehaviour
{
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => MoreClick());
    }

    void MoreClick()
    {
        Application.LoadLevel("MoreGameScene");
    }
}
