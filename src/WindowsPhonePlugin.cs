/*
 * Static hooks for Windows Phone features. Each is a parameterless delegate that stays null until
 * assigned, and AdsController invokes one only when it is set.
 */
using UnityEngine;

public class WindowsPhonePlugin : MonoBehaviour
{
    public static CallWindowsPhone CallShowFull;
    public static CallWindowsPhone CallShowBanner;
    public static CallWindowsPhone CallHideBanner;
    public static CallWindowsPhone ShowVser;
    public static CallWindowsPhone ShareGame;
    public static CallWindowsPhone RateGame;

    //delegate
    public delegate void CallWindowsPhone();
}
