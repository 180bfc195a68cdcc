/*
 * One entry in the more-games list. MoreGameLoad fills NameGame, LinkGame and ImageGame, and
 * UpdateImage then downloads ImageGame into Render and scales it per platform. OnMouseDown opens
 * LinkGame in the browser.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameInfor : MonoBehaviour
{
    public string NameGame;
    public string LinkGame;
    public string ImageGame;
    public SpriteRenderer Render;

    // Use this for initialization
    void Start()
    {
        // UpdateImage writes into Render, so it must run after this Start.
        Render = gameObject.GetComponent<SpriteRenderer>();
    }

    public void UpdateImage()
    {
        StartCoroutine(LoadImage());
    }

    IEnumerator LoadImage()
    {
        WWW www = new WWW(ImageGame);
        yield return www;
        Render.sprite = Sprite.Create(www.texture,
            new Rect(0f, 0f, www.texture.width, www.texture.height),
            new Vector2(0.5f, 0.5f));
        if (Application.platform == RuntimePlatform.Android)
        {
            gameObject.transform.localScale = new Vector3(1.4f, 1.6f);
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            gameObject.transform.localScale = new Vector3(1.8f, 2f);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameObject.transform.localScale = new Vector3(1.4f, 1.6f);
        }
        else
        {
            gameObject.transform.localScale = new Vector3(1.8f, 2f);
        }

        // The collider is added only after the image loads, so the entry cannot be tapped before
        // its image appears.
        gameObject.AddComponent<BoxCollider2D>();
    }

    void OnMouseDown()
    {
        Application.OpenURL(LinkGame);
    }
}
