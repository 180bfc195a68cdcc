/*
 * Back control: the Escape key or a click loads SceneCallBack, or quits the app when isQuit is
 * set. isQuit is static, so a value set in one scene carries over to later scenes.
 */
using UnityEngine;

public class QuitButtonScript : MonoBehaviour
{
    public string SceneCallBack;
    public static bool isQuit = false;
    public static bool isShowVser = false;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isQuit)
            {
                Application.LoadLevel(SceneCallBack);
            }
            else
            {
                Application.Quit();
            }
        }
    }

    void OnMouseDown()
    {
        if (!isQuit)
        {
            Application.LoadLevel(SceneCallBack);
        }
        else
        {
            Application.Quit();
        }
    }
}
