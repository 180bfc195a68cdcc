/*
 * Downloads the image at url once the object starts, shows it in render as a sprite pivoted at its
 * centre, and scales the object to a tenth of its size.
 */
using UnityEngine;
using System.Collections;

public class ViewImage : MonoBehaviour
{
    public SpriteRenderer render;
    public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";
    IEnumerator Start()
    {
        WWW www = new WWW(url);
        yield return www;
        render.sprite = Sprite.Create(www.texture,
            new Rect(0f, 0f, www.texture.width, www.texture.height),
            new Vector2(0.5f, 0.5f));
        transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }
}
