using UnityEngine;

/// <summary>
/// Holds a slot position and a type string; mItemSx points to this instance.
/// </summary>
public class ItemSxScript : MonoBehaviour
{
    public ItemSxScript mItemSx;
    public int Pos;
    public string Type;

    void Awake()
    {
        mItemSx = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPos(int pos)
    {
        Pos = pos;
    }

    public void SetType(string type)
    {
        Type = type;
    }
}
