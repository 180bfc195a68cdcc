/*
 * At start, shows the On or Off sprite based on FarmAudios.OnSound. A click flips OnSound and
 * OnMusic, replays the background sound according to the new music flag, saves, and updates the
 * sprite to match.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour {
    public Sprite On, Off;
    // Use this for initialization
    void Start() {
        gameObject.GetComponent<UI2DSprite>().sprite2D = FarmAudios.OnSound ? On : Off;
    }

    // Update is called once per frame
    void Update() {

    }

    void OnClick() {
        FarmAudios.OnSound = !FarmAudios.OnSound;
        // Both flags flip together, so any difference between them is kept.
        FarmAudios.OnMusic = !FarmAudios.OnMusic;
        FarmAudios.Instance.PlayBgSound1(FarmAudios.OnMusic);
        FarmAudios.Instance.SaveInfor();
        if(FarmAudios.OnSound) {
            gameObject.GetComponent<UI2DSprite>().sprite2D = On;
        } else {
            gameObject.GetComponent<UI2DSprite>().sprite2D = Off;
        }
    }
}
