using UnityEngine;

/// <summary>
/// The On and Off sprites are not used here; a click only opens the policy page.
/// </summary>
public class ButtonMusicScript : MonoBehaviour
{

    // Use this for initialization
    public Sprite On;
    public Sprite Off;
    void Start()
    {
    }
	
    // Update is called once per frame
    void Update()
    {

    }
    void OnClick()
    {

        // Opens the address in the system browser and leaves the app.
        Application.OpenURL("http://studio.example/policy.html");

    }
}
