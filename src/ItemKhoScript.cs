using UnityEngine;

public class ItemKhoScript : MonoBehaviour
{
    public GameObject soluong;
    public GameObject image;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Sets the slot's sprite and count label; sl is already a string.
    /// </summary>
    public void setValue(Sprite img, string sl)
    {
        image.GetComponent<UI2DSprite>().sprite2D = img;
        soluong.GetComponent<UILabel>().text = sl;
    }
}
