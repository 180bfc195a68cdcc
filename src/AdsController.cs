/*
 * Routes banner, full-screen ad, share and rate requests to a platform plugin, choosing by
 * Application.platform at each call. On Android every call goes straight to
 * UnityAndroidPlugin.Instance. On WP8Player it invokes the matching static WindowsPhonePlugin
 * delegate, and only when that delegate has been assigned. On IPhonePlayer and any other platform
 * the ad calls only log, and share and rate do nothing. Instance is set in Awake, so button
 * scripts must call after this component has awoken.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{
    /// <summary>
    /// Holds whichever AdsController ran Awake most recently.
    /// </summary>
    public static AdsController Instance;
    void Awake()
    {
        Instance = this;
    }

    public void ShowBanner()
    {
        print("Show banner");
        // The Android branch needs UnityAndroidPlugin.Instance to exist and to have run its Start,
        // since the plugin's calls go through a Java class set up there.
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.ShowBanner();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            // These delegates stay null until assigned, and the check turns an unassigned hook
            // into a silent no-op.
            if (WindowsPhonePlugin.CallShowBanner != null)
            {
                WindowsPhonePlugin.CallShowBanner();
            }
        }
    }

    public void HideBanner()
    {
        print("Hide banner");
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.HideBanner();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            if (WindowsPhonePlugin.CallHideBanner != null)
            {
                WindowsPhonePlugin.CallHideBanner();
            }
        }
    }

    public void ShowFull()
    {
        print("Show full");
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.ShowFull();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            if (WindowsPhonePlugin.CallShowFull != null)
            {
                WindowsPhonePlugin.CallShowFull();
            }
        }
    }

    public void ShareLink()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.CallShareApp();
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            if (WindowsPhonePlugin.ShareGame != null)
            {
                WindowsPhonePlugin.ShareGame();
            }
        }
    }

    public void Rate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            UnityAndroidPlugin.Instance.RateApp();
        }
        else if (Application.platform == RuntimePlatform.WP8Player)
        {
            if (WindowsPhonePlugin.RateGame != null)
            {
                WindowsPhonePlugin.RateGame();
            }
        }
    }
}
