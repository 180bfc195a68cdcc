/*
 * Lets the player drag a newly bought or already placed map item, keeps a flag saying whether it
 * overlaps something it may not sit on, and on release confirms the placement, snaps it back,
 * destroys it or passes a tap to the item's own component. A press (OnMouseDown or setClick)
 * stores the start position and mouse point and lifts the item to the Default sorting layer.
 * OnMouseDrag then moves the item by mouse deltas and nudges the camera at the view edges.
 * OnMouseUp, or one of the Up helpers, puts it back on the background layer and picks the outcome
 * from isVaCham, which the trigger callbacks keep current between those calls. Static flags on
 * MainCameraScript (isClick, isMove, isAddNew, MoveItem) decide which path runs, and the script
 * may sit on a child tagged bottom, in which case it acts on that child's parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ChuongScript : MonoBehaviour
{
    public GameObject[] ListChild;
	/// <summary>
	/// Last mouse point in world space; each drag event moves the item by the difference from this
	/// point and then overwrites it, so small moves add up without jumping back to the press point.
	/// </summary>
	private Vector3 oldPos;
	private Vector3 newPos;
	/// <summary>
	/// Item position taken at press time, z included; a rejected move of an existing item restores
	/// it whole, so its depth from before the press comes back too.
	/// </summary>
	private Vector3 parPos;
	private Vector3 parScale;
	/// <summary>
	/// True while the trigger reports an overlap that blocks placement, or, for an animal, while it
	/// sits over a pen with a matching ID; the release logic reads it to choose between accept,
	/// snap back and destroy.
	/// </summary>
	private bool isVaCham;
	private bool isVaChamRo;
    /// <summary>
    /// True for a bought item that has not been dropped yet; Start gives such items z = -3 instead
    /// of a height-based depth, and every release sets it false, so later drags need
    /// MainCameraScript.isMove.
    /// </summary>
    public bool isAddNew = true;
    /// <summary>
    /// Horizontal margin added to the item's x when the drag tests the left and right view edges;
    /// heightkc is the matching margin for the top edge only, where it counts twice.
    /// </summary>
    private float widthkc;
    private float heightkc;
    private float xScale;
    private string nameLayer;
    private int order;
    /// <summary>
    /// The object that is actually moved, layered and destroyed: the transform parent when this
    /// object is tagged bottom, otherwise this object.
    /// </summary>
    private GameObject parent;
    /// <summary>
    /// Pen collider last seen by OnTriggerStay2D for an animal; OnMouseUp calls addAni on it when
    /// the animal is dropped there.
    /// </summary>
    private Collider2D colObj;


    /// <summary>
    /// Camera pan limits for a drag, recomputed on every drag event from the current zoom.
    /// </summary>
    float tl_w;
    float tl_h;
    void Start()
	{
		// Default depth for a new item; it is in front of any placed item whose height-based z
		// lies between -1 and 1, the range y/MapHalfHeight gives for y inside ±MapHalfHeight.
		float z = -3f;
		
		// When the collider sits on a child tagged bottom, every move acts on its parent so the
		// whole item follows.
		if (gameObject.tag == "bottom")
		{
			parent = gameObject.transform.parent.gameObject;
		}
		else
		{
			parent = gameObject;
		}
		if (!isAddNew)
		{
			// Items already on the map get a depth from their height. Dividing y by
			// MainCameraScript.MapHalfHeight gives z, so for example y = 4 with MapHalfHeight = 8 yields z = 0.5. A
			// larger y gets a larger z, which draws behind lower items.
			z = parent.transform.position.y/MainCameraScript.MapHalfHeight;
		}
		// Only z changes; adding the difference leaves x and y as they are.
		parent.transform.position += new Vector3(0, 0, z - parent.transform.position.z);
	}
	void Update()
	{
       
	}

	/// <summary>
	/// Mirror of OnTriggerStay2D: leaving a bottom or soil collider clears the flag, and so does an
	/// animal leaving its matching pen. If another blocker is still overlapped, Stay sets the flag
	/// true again on the next physics step.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
        if (col.tag == "bottom" || col.tag == "soil")
        {
            // Only bottom and soil colliders block placement in this branch, and never for an
            // object tagged animal, which falls through to the pen rule below.
            if (gameObject != col && col.tag != "cote"
                && gameObject.tag != "animal")
            {
                isVaCham = false;
                return;
            }
        }
        // Reads AnimalScript from this object and AnimalCoteScript from the other collider; if
        // either component is missing, GetComponent returns null and reading ID throws.
        if (parent.gameObject.tag == "animal"  && gameObject != col 
            && col.tag == "cote"
            && gameObject.transform.GetComponent<AnimalScript>().ID == col.GetComponent<AnimalCoteScript>().ID)
        {
            isVaCham = false;
        }
	}

	/// <summary>
	/// Runs on every physics step during an overlap, so the flag is refreshed even after an exit
	/// from some other collider has cleared it.
	/// </summary>
	void OnTriggerStay2D(Collider2D col)
	{
        if (col.tag == "bottom" || col.tag == "soil")
        {
            if (gameObject != col && col.tag != "cote"
                && gameObject.tag != "animal")
            {
                isVaCham = true;
                return;
            }
        }
        
        // An animal counts as overlapping only over a pen whose ID equals its own, and that
        // collider is kept in colObj for the drop.
        if (parent.gameObject.tag == "animal" && gameObject != col
            && col.tag == "cote"
            && gameObject.transform.GetComponent<AnimalScript>().ID == col.GetComponent<AnimalCoteScript>().ID)
	    {
	        isVaCham = true;
	        colObj = col;
	    }
	}
    /// <summary>
    /// Does what OnMouseDown does, but without checking MainCameraScript.isClick and without
    /// setting MoveItem, so a drag can be started from code.
    /// </summary>
    public void setClick()
    {
        if (isAddNew || MainCameraScript.isMove)
        {
            parPos = parent.transform.position;
            parScale = parent.transform.localScale;
            // The carried item sits on the Default sorting layer while it moves, and the release
            // puts it back on background, so it draws on a different layer from the placed items.
            parent.transform.GetComponent<Renderer>().sortingLayerName = "Default";
            foreach (Transform child in parent.transform)
            {
                if (child.transform.GetComponent<Renderer>() != null)
                { child.transform.GetComponent<Renderer>().sortingLayerName = "Default"; }
            }
        }
        // Drag deltas are measured from this point, so it must be set before OnMouseDrag runs or
        // the first move jumps by the distance from an older point.
        oldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    void OnMouseDown()
	{
		// Presses are ignored while MainCameraScript.isClick is false, and oldPos is not refreshed
		// then either.
		if(MainCameraScript.isClick){
			if (isAddNew || MainCameraScript.isMove) {
				// Tells MainCameraScript that an item is being carried; OnMouseUp clears it.
				MainCameraScript.MoveItem = true;
				parPos = parent.transform.position;
				parScale = parent.transform.localScale;
				parent.transform.GetComponent<Renderer> ().sortingLayerName = "Default";
				foreach (Transform child in parent.transform) {
					if (child.transform.GetComponent<Renderer> () != null) { child.transform.GetComponent<Renderer> ().sortingLayerName = "Default"; }
				}
			}
			oldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		}
        
	}
	/// <summary>
	/// Release rules for items tagged trangtri: a new item with no overlap is confirmed through
	/// setAdd, an overlapping item being moved snaps back to parPos, and an overlapping new item is
	/// destroyed. A moved existing item with no overlap stays where it was dropped.
	/// </summary>
	public void TrangTriUp()
	{
        if (isAddNew || MainCameraScript.isMove)
        {
            parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
            foreach (Transform child in parent.transform)
            {
                if (child.transform.GetComponent<Renderer>() != null)
                { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
            }
            if (!isVaCham)
            {
                if (isAddNew)
                {
                    parent.GetComponent<ItemTrangTriScript>().setAdd();
                }
            }
            else
                if (MainCameraScript.isMove)
                { parent.transform.position = parPos; }
                else { Destroy(parent); }
        }
        else
        {
        }
        // OnMouseUp clears these two flags again after calling this helper.
        MainCameraScript.isAddNew = false;
        isAddNew = false;
    }
    /// <summary>
    /// Flips the item horizontally between scale x 1 and -1, but only while isVaCham is true; any x
    /// other than 1, such as 0.5, becomes 1.
    /// </summary>
    public void TrangTriRota()
    {
        if (isVaCham)
        {
            if (parent.transform.localScale.x == 1)
            {
                parent.transform.localScale = new Vector3(-1, parent.transform.localScale.y, parent.transform.localScale.z);
            }
            else
            {
                parent.transform.localScale = new Vector3(1, parent.transform.localScale.y, parent.transform.localScale.z);
            }
        }
    }

    /// <summary>
    /// Same release rules as TrangTriUp, with the confirmation going through
    /// CayLauNamScript.setAdd.
    /// </summary>
    public void CayLauNamUp()
    {
        if (isAddNew || MainCameraScript.isMove)
        {
            parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
            foreach (Transform child in parent.transform)
            {
                if (child.transform.GetComponent<Renderer>() != null)
                { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
            }
            if (!isVaCham)
            {
                if (isAddNew)
                {
                    parent.GetComponent<CayLauNamScript>().setAdd();
                }
            }
            else
                if (MainCameraScript.isMove)
                { parent.transform.position = parPos; }
                else { Destroy(parent); }
        }
        else
        {
        }
        MainCameraScript.isAddNew = false;
        isAddNew = false;
    }
    /// <summary>
    /// Release for storage buildings: it restores the layers and snaps an overlapping moved item
    /// back, but has no setAdd call and does not destroy an overlapping new item.
    /// </summary>
    public void KhoUp()
    {
        if (isAddNew || MainCameraScript.isMove)
        {
            parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
            foreach (Transform child in parent.transform)
            {
                if (child.transform.GetComponent<Renderer>() != null)
                { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
            }
            if (isVaCham)
            {
                if(MainCameraScript.isMove)
                    parent.transform.position = parPos;
            }
        }
        else
        {
        }
        MainCameraScript.isAddNew = false;
        isAddNew = false;
    }
    /// <summary>
    /// Handles every drop: it restores the height-based depth, clears MoveItem and then branches on
    /// the parent's tag.
    /// </summary>
    void OnMouseUp()
	{
        float z;

        // Same depth rule that Start uses for placed items; a snap back to parPos later in this
        // method overwrites this z with the one stored at press time.
        z = parent.transform.position.y/MainCameraScript.MapHalfHeight;
        parent.transform.position += new Vector3(0, 0, z - parent.transform.position.z);
        MainCameraScript.MoveItem = false;
	    // A tag with no case here gets only the depth update and the flag reset below.
	    switch (parent.tag)
        {
	        case "xebaprang":
	            // In add or move mode the release decides placement; otherwise the press was a tap
	            // and goes to the machine's Click. Every machine case below follows the same
	            // pattern with its own component.
	            if (isAddNew || MainCameraScript.isMove)
	            {
	                parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
	                foreach (Transform child in parent.transform)
	                {
                        if (child.transform.GetComponent<Renderer>() != null)
                    { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
	                }
                    if (!isVaCham)
                    {
                        if (isAddNew) {
                            parent.GetComponent<MaySXBapRangScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
	            }
	            else
	            {
	                parent.GetComponent<MaySXBapRangScript>().Click();
	            }
            
	            break;

            case "maylamduong":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<MaySXDuong>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<MaySXDuong>().Click();
                }

                break;


            case "maydet":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<MaySXAoLenScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<MaySXAoLenScript>().Click();
                }
                break;
            case "maytronTA":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            // During the first-play flow the guide arrow is shown 0.74 units above
                            // the newly placed mixer.
                            if (MainCameraScript.IsFirst)
                            {
                                ArrowScript.mArrow.transform.gameObject.SetActive(true);
                                ArrowScript.mArrow.SetPos(parent.transform.position + new Vector3(0, 0.74f, 0));
                            }
                            parent.GetComponent<MayTronTAScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent);
                        // If the first-play mixer is rejected while HDShop is set, the arrow is
                        // shown again through setPos(3).
                        if (MainCameraScript.IsFirst && MainCameraScript.HDShop)
                        {
                            ArrowScript.mArrow.transform.gameObject.SetActive(true);
                            ArrowScript.mArrow.setPos(3);
                        }
                    }
                }
                else
                {
                    parent.GetComponent<MayTronTAScript>().Click();
                }

                break;
            case "lobanhmi":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<MaySXBanhMyScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<MaySXBanhMyScript>().Click();
                }

                break;
            case "lonuongbanh":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<MaySXBanhNgotScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<MaySXBanhNgotScript>().Click();
                }

                break;

            case "maylambo":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<MaySXBoScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<MaySXBoScript>().Click();
                }

                break;

            case "soil":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<DatScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    { parent.transform.position = parPos; }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<DatScript>().Click();
                }
                break;
            case "cote":
                if (isAddNew || MainCameraScript.isMove)
                {
                    parent.transform.GetComponent<Renderer>().sortingLayerName = "background";
                    foreach (Transform child in parent.transform)
                    {
                        if (child.transform.GetComponent<Renderer>() != null)
                        { child.transform.GetComponent<Renderer>().sortingLayerName = "background"; }
                    }
                    if (!isVaCham)
                    {
                        if (isAddNew)
                        {
                            parent.GetComponent<AnimalCoteScript>().setAdd();
                        }
                    }
                    else
                        if (MainCameraScript.isMove)
                    {
                        parent.transform.position = parPos;

                    }
                    else { Destroy(parent); }
                }
                else
                {
                    parent.GetComponent<AnimalCoteScript>().Click();
                }
                break;
                // In add or move mode an animal is never left on the map: over a matching pen it
                // is handed over with addAni, and in both branches the dragged object is
                // destroyed.
                case "animal":
                    if (isAddNew || MainCameraScript.isMove)
                    {
                        if (isVaCham)
                        {
                            // colObj comes from OnTriggerStay2D, so it is the matching pen that
                            // was last overlapped.
                            colObj.GetComponent<AnimalCoteScript>().addAni();
                            Destroy(parent);
                        }
                        else
                        {
                            Destroy(parent);
                        }
                    }
                    
                    break;
            // These tags delegate to the helpers above, which also clear the add flags.
            case "caylaunam":
	            CayLauNamUp();
	            break;
            case "trangtri":
                TrangTriUp();
                break;
            case "khothucpham":
                KhoUp();
                break;
            case "kholuongthuc":
                KhoUp();
                break;
        }
        // Cleared after every release, so an item stays in add mode only until its first drop.
        MainCameraScript.isAddNew = false;
        isAddNew = false;
    }
	/// <summary>
	/// Moves the carried item with the pointer and, when it reaches a view edge, pans the camera by
	/// 0.05 units per drag event, clamped to ±tl_w and ±tl_h. Only one direction pans per event
	/// because the tests form an else-if chain that checks left, right, bottom and top in that
	/// order.
	/// </summary>
	void OnMouseDrag()
	{
        // Camera pan limits shrink as the view zooms out. With MapHalfHeight = 8 and orthographicSize 5, tl_h
        // = 3 and tl_w = 1.68 × 3 ≈ 5.04.
        tl_w = 1.68f * (MainCameraScript.MapHalfHeight - Camera.main.orthographicSize);
        tl_h = (MainCameraScript.MapHalfHeight - Camera.main.orthographicSize);


        if (MainCameraScript.isMove  || isAddNew)
        {

            // Hides the guide arrow as soon as a drag moves an item.
            ArrowScript.mArrow.transform.gameObject.SetActive(false);
            newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Adding the world-space delta to localPosition tracks the pointer one to one only
            // while the item's parent space matches world space.
            parent.transform.localPosition += newPos - oldPos;
            oldPos = newPos;
            // orthographicSize is half the view height, and multiplying it by aspect gives half
            // the width, so both are distances from the camera centre to an edge.
            float height = Camera.main.orthographicSize;
            float width = height * Camera.main.aspect;
            // Example: camera x 0, orthographicSize 5 and aspect 1.78 give width 8.9; an item at x
            // -9 with widthkc 0 passes the left edge, so the camera moves to x -0.05, and with
            // tl_w 5.04 it would stop at -5.04.
            if (parent.transform.localPosition.x - widthkc < Camera.main.transform.localPosition.x - width)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x - 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.x < -tl_w)
                {Camera.main.transform.localPosition = new Vector3(-tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); }
            } else if (parent.transform.localPosition.x + widthkc > Camera.main.transform.localPosition.x + width)
                {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x + 0.05f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.x > tl_w)
                { Camera.main.transform.localPosition = new Vector3(tl_w, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z); }
            } else if (parent.transform.localPosition.y < Camera.main.transform.localPosition.y - height)
                {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y - 0.05f, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.y < -tl_h)
                {Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, -tl_h, Camera.main.transform.localPosition.z); }
            } else  if (parent.transform.localPosition.y + 2* heightkc > Camera.main.transform.localPosition.y + height)
            {
                Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y + 0.05f, Camera.main.transform.localPosition.z);
                if (Camera.main.transform.localPosition.y > tl_h)
                {Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, tl_h, Camera.main.transform.localPosition.z); }
            } 

        }
    }
}
