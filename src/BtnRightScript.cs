/*
 * Clicking steps the production panel forward one page after clearing isBoardSX. For crops, page 0
 * goes to page 1 and any other page to page 2. For food it always shows page 1.
 */
using UnityEngine;

public class BtnRightScript : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnMouseDown()
    {
        MainCameraScript.isBoardSX = false;
        if (BoardSXScript.mBoardSXScript.type == 0)
        {
            if (BoardSXScript.mBoardSXScript.pos == 0)
            {
                BoardSXScript.mBoardSXScript.pos = 1;
                BoardSXScript.mBoardSXScript.PlantCrop1();
            }
            else
            {
                BoardSXScript.mBoardSXScript.pos = 2;
                BoardSXScript.mBoardSXScript.PlantCrop2();
            }
        }
        if (BoardSXScript.mBoardSXScript.type == 1)
        {
            BoardSXScript.mBoardSXScript.SXThucAn1();
        }
    }
}
