/*
 * High-score panel that hides itself on Start and again whenever EndOut is called.
 */
using UnityEngine;

public class HighScoreScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        gameObject.SetActive(false);
    }

    public void EndOut()
    {
        gameObject.SetActive(false);
    }
}
