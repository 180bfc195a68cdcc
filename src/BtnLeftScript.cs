/*
 * Clicking steps the production panel back one page after clearing isBoardSX. For crops, page 2
 * goes to page 1 and any other page to page 0. For food it always shows page 0.
 */
using UnityEngine;

public class BtnLeftScript : MonoBehaviour
{
    // Use this for initialization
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
            if (BoardSXScript.mBoardSXScript.pos == 2)
            {
                BoardSXScript.mBoardSXScript.pos = 1;
                BoardSXScript.mBoardSXScript.PlantCrop1();
            }
            
            else{
                BoardSXScript.mBoardSXScript.pos = 0;
                BoardSXScript.mBoardSXScript.PlantCrop();
            }
        }
        if (BoardSXScript.mBoardSXScript.type == 1)
        {
            BoardSXScript.mBoardSXScript.SXThucAn();
        }
    }
}
