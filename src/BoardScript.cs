/*
 * Builds an 8 by 8 grid of tiles with random sprite types and runs a match-three check on Space.
 * Start calls CreateBoard, and CreateItem places a Temp tile for each cell, puts a random sprite
 * under it, and records Type, ItemChild and Index in Items. Space presses alternate. The first
 * runs CheckEat, which marks horizontal and vertical runs of three or more equal types and hides
 * their sprites, and the next shows the marked sprites again.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoardScript : MonoBehaviour
{
    /// <summary>
    /// Tiles are filled row by row, so cell (i, j) sits at index i * NumCol + j, the same value
    /// stored in Index.
    /// </summary>
    public List<Item> Items;
    public List<GameObject> Sprites;
    public GameObject Temp;
    /// <summary>
    /// Distance between tile centres in world units.
    /// </summary>
    private static float size = 0.8f;
    public static int NumRow = 8;
    public static int NumCol = 8;
    /// <summary>
    /// Offset that centres the grid on the board. With 8 by 8 tiles and size 0.8 it is (-2.8, 2.8).
    /// It is computed once per instance from the static values at that moment.
    /// </summary>
    private Vector3 center = new Vector3(-NumCol*size/2+size/2, NumRow*size/2-size/2);
    public bool isCheck;
    // Use this for initialization
    void Start()
    {
        CreateBoard();
    }

    // Update is called once per frame
    void Update()
    {
        // isCheck false runs CheckEat and hides matches; isCheck true shows the matched tiles
        // again.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (isCheck)
            {
                for (int i = NumRow - 1; i >= 0; i--)
                {
                    for (int j = 0; j < NumCol; j++)
                    {
                        if (Items[i * NumCol + j].IsMatched)
                        {
                            Items[i * NumCol + j].ItemChild.SetActive(true);
                        }
                    }
                }
            }
            else
            {
                CheckEat();
            }
            isCheck = !isCheck;
        }
    }

    private void CreateBoard()
    {
        for (int i = 0; i < NumRow; i++)
        {
            for (int j = 0; j < NumCol; j++)
            {
                CreateItem(i, j);
            }
        }
    }

    private void CreateItem(int i, int j)
    {
        // The int overload of Random.Range excludes its upper bound, so every sprite in Sprites
        // can be chosen.
        int n = Random.Range(0, Sprites.Count);
        // Columns step left and rows step up. For example, tile (0, 0) lands at position + (2.8,
        // -2.8) and tile (7, 7) at position + (-2.8, 2.8).
        Vector3 v = transform.position + new Vector3(-j * size, i * size, 0) - center;
        GameObject obj = Instantiate(Temp, v, Quaternion.identity) as GameObject;
        obj.transform.parent = transform;
        GameObject item = Instantiate(Sprites[n], obj.transform.position, Quaternion.identity) as GameObject;
        item.transform.parent = obj.transform;
        Item itemS = obj.GetComponent<Item>();
        itemS.Type = n;
        itemS.ItemChild = item;
        itemS.Index = i * NumCol + j;
        Items.Add(itemS);
    }

    private void RCreateItem(int index)
    {
        Item itemS = Items[index];
        foreach (Transform child in itemS.gameObject.transform)
        {
            Destroy(child.gameObject);
        }
        // Rebuilds the sprite from the stored Type. Destroy takes effect at the end of the frame,
        // so the old children still exist until then.
        GameObject item = Instantiate(Sprites[itemS.Type], itemS.transform.position, Quaternion.identity) as GameObject;
        item.transform.parent = itemS.transform;

        itemS.ItemChild = item;
    }

    void CheckEat()
    {
        for (int i = 0; i < NumRow; i++)
        {
            for (int j = 0; j < NumCol; j++)
            {
                // A horizontal run starts only where at least three columns remain, and the count
                // stops at the first different type. For example, a row of 2, 2, 2, 5 gives n = 3
                // at j = 0 and marks columns 0 to 2, and j = 1 gives n = 2, so it marks nothing
                // new.
                if (j <= NumCol - 3)
                {
                    int n = 1;
                    for (int k = j + 1; k < NumCol; k++)
                    {
                        if (Items[i * NumCol + j].Type == Items[i * NumCol + k].Type)
                        {
                            n++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (n >= 3)
                        for (int k = j; k < j + n; k++)
                        {
                            Items[i * NumCol + k].IsMatched = true;
                        }
                }
                // Same count going up the column from row i, marking cells k * NumCol + j.
                if (i <= NumRow - 3)
                {
                    int n = 1;
                    for (int k = i + 1; k < NumCol; k++)
                    {
                        if (Items[i * NumCol + j].Type == Items[k * NumCol + j].Type)
                        {
                            n++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    if (n >= 3)
                        for (int k = i; k < i + n; k++)
                        {
                            Items[k * NumCol + j].IsMatched = true;
                        }
                }

            }
        }
        // Hiding comes after all marking; tiles and their Type values stay in place, and only the
        // child sprite is deactivated.
        for (int i = NumRow - 1; i >= 0; i--)
        {
            for (int j = 0; j < NumCol; j++)
            {
                if (Items[i * NumCol + j].IsMatched)
                {
                    Items[i * NumCol + j].ItemChild.SetActive(false);
                }
            }
        }


    }

}
