/*
 * Makes the attached UI Button forward clicks to AdsController.Instance.Rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonRate : MonoBehaviour
{
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => RateClick());
    }

    void RateClick()
    {
        AdsController.Instance.Rate();
    }
}
