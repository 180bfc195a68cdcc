/*
 * Bridges Unity to a Java activity class through AndroidJavaClass static calls. Awake keeps the
 * first instance alive across scene loads and destroys later copies. Start passes app and
 * ad-network settings to the Java side and asks it to load. Every other Java call uses the
 * _android field created in Start, so none of them should run before it. AdsClick rewards a
 * limited number of ad clicks.
 */
using System.IO;
using UnityEngine;

public class UnityAndroidPlugin : MonoBehaviour
{
    public static UnityAndroidPlugin Instance;
    bool IsTop = false;
    bool IsSmartBanner = false;

    private AndroidJavaClass _android;
    private string appId = "YOUR_APP_ID";
    private string appName = "Farm City";
    private string admobFullId = "YOUR_ADMOB_FULL_ID";
    private string admobBannerId = "YOUR_ADMOB_BANNER_ID";
    private string IdAdbuddiz = "YOUR_ADBUDDIZ_ID";
    public string fullId = string.Empty;
    private string PublisherId = "YOUR_SMAATO_PUBLISHER_ID";
    private string AdspaceId = "YOUR_SMAATO_ADSPACE_ID";


    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {

        // Gives the object a fixed name, because Unity messages sent from Java find their receiver
        // by object name.
        name = "AlrinexPlugin";
        _android = new AndroidJavaClass("com.alrinex.androidunity.MainActivity");

        _android.CallStatic("SetAppInfor", appId, appName);
        _android.CallStatic("SetAdmobInfor", admobBannerId, admobFullId, fullId);
        _android.CallStatic("SetSmaatoInfor", PublisherId, AdspaceId);
        _android.CallStatic("SetAdBuddizInfor", IdAdbuddiz);
        _android.CallStatic("SetBannerType", IsSmartBanner);
        _android.CallStatic("SetPosition", IsTop);
        // Load is called last, after all settings have been passed to the Java side.
        _android.CallStatic("Load");
        Debug.Log("OnStart..........................................");
    }


    public void CallShareApp()
    {
        _android.CallStatic("ShareText");
    }


    public void CallShareImage()
    {
        // CaptureScreenshot with a bare file name writes under persistentDataPath on mobile, which
        // is where path points.
        string path = Path.Combine(Application.persistentDataPath, "Screenshot.png");

        Application.CaptureScreenshot("Screenshot.png");
        _android.CallStatic("ShareImage", path);
    }


    public void CallShareImageAndText()
    {
        string path = Application.persistentDataPath + "/Screenshot.png";
        Application.CaptureScreenshot("Screenshot.png");

        string content = "Let's play now, and get something new! http://mp3.zing.vn/bai-hat/Hon-Que-Hien-Thuc/ZW60O0Z0.html";
        string subject = "Game hay!";
        _android.CallStatic("ShareImageAndText", subject, content, path);
    }


    public void RateApp()
    {
        _android.CallStatic("RateApp");
    }


    public void ShowFull()
    {
        _android.CallStatic("ShowFullAds");
    }


    public void ShowVideo()
    {
        _android.CallStatic("ShowVideoAds");
    }


    public void ShowBanner()
    {
        _android.CallStatic("ShowBannerAds");
    }


    public void HideBanner()
    {
        _android.CallStatic("HideBannerAds");
    }

    public void AdsClick()
    {
        // Rewards at most five ad clicks with 5 RUBI each, 25 in total. NUMCLICK counts the clicks
        // already rewarded.
        if (MainCameraScript.Instance.NUMCLICK < 5)
        {
            MainCameraScript.Instance.RUBI += 5;
            barScript.mBar.updateValue();
            MainCameraScript.Instance.NUMCLICK++;
        }
    }
}
