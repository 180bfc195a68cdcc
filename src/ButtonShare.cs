/*
 * Makes the attached UI Button forward clicks to AdsController.Instance.ShareLink.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonShare : MonoBehaviour
{
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => ShareClick());
    }

    void ShareClick()
    {
        AdsController.Instance.ShareLink();
    }
}
