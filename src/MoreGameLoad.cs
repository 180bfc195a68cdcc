/*
 * Builds the more-games screen from a remote XML feed. Start picks a feed URL for the current
 * platform, downloads it and quits the app on a network error. It then copies the name, image URL
 * and store link from up to five feed items into the Games entries, building each link in a
 * platform-specific format. Setting isLoaded lets Update start the image downloads for Games[0] to
 * Games[3], once. Games needs an entry for each feed item that is used.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class MoreGameLoad : MonoBehaviour
{
    public List<GameInfor> Games;

    /// <summary>
    /// App ids sent as the pid parameter of the feed URL for each platform.
    /// </summary>
    public string IdAppWp = "YOUR_WP_APP_ID";
    public string IdAppAndroid = "YOUR_ANDROID_APP_ID";
    public string IdAppIos = "YOUR_IOS_APP_ID";
    public bool isLoaded = false;
    // Use this for initialization
    IEnumerator Start()
    {
        // 1.6666666 is 800 / 480, the screen size requested in the feed URLs.
        Camera.main.aspect = 1.6666666f;
        string urlWp = "http://203.0.113.10:8088/tvs/ads?w=480&h=800&prf=window&pid=" + IdAppWp + "&l=1";
        string urlAndroid = "http://ads.example:8088/tvs/ads?w=480&h=800&prf=android&pid=" + IdAppAndroid + "&l=1";
        string urlIos = "http://203.0.113.10:8088/tvs/ads?prf=iphone&pid=" + IdAppIos + "&l=1";
        string url = string.Empty;

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                url = urlAndroid;
                break;
            case RuntimePlatform.WP8Player:
                url = urlWp;
                break;
            case RuntimePlatform.IPhonePlayer:
                url = urlIos;
                break;
            // The editor and any other platform use the Windows Phone feed.
            default:
                url = urlWp;
                break;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Application.Quit();
            yield break;
        }
        XmlDocument xml = new XmlDocument();
        // A null resolver keeps the parser from fetching external resources referenced in the
        // feed.
        xml.XmlResolver = null;
        xml.LoadXml(www.text);

        // Each child of the document's last node is one game. Its first three children are read as
        // name, image URL and link, in that order.
        XmlNodeList games = xml.LastChild.ChildNodes;

        if (games.Count <= 0)
        {
            Application.Quit();
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                for (int i = 0; i < games.Count; i++)
                {
                    // Copies at most five games, indexes 0 to 4.
                    if (i > 4)
                        break;
                    XmlNode dataNode = games[i];
                    Games[i].NameGame = dataNode.ChildNodes[0].InnerText;
                    Games[i].ImageGame = dataNode.ChildNodes[1].InnerText;
                    // Removing "market:/" from an app-market link leaves a path that starts with a
                    // slash, and that path is appended to the web store prefix.
                    Games[i].LinkGame = "https://play.google.com/store/apps" + dataNode.ChildNodes[2].InnerText.Replace("market:/", string.Empty);
                }
                break;
            case RuntimePlatform.WP8Player:
                for (int i = 0; i < games.Count; i++)
                {
                    if (i > 4)
                        break;
                    XmlNode dataNode = games[i];
                    Games[i].NameGame = dataNode.ChildNodes[0].InnerText;
                    Games[i].ImageGame = dataNode.ChildNodes[1].InnerText;
                    // Removes "mid:" and uses what remains as the appid query value.
                    Games[i].LinkGame = "http://www.windowsphone.com/s?appid=" + dataNode.ChildNodes[2].InnerText.Replace("mid:", string.Empty);
                }
                break;
            case RuntimePlatform.IPhonePlayer:
                for (int i = 0; i < games.Count; i++)
                {
                    if (i > 4)
                        break;
                    XmlNode dataNode = games[i];
                    Games[i].NameGame = dataNode.ChildNodes[0].InnerText;
                    Games[i].ImageGame = dataNode.ChildNodes[1].InnerText;
                    Games[i].LinkGame = dataNode.ChildNodes[2].InnerText;
                }
                break;
            default:
                for (int i = 0; i < games.Count; i++)
                {
                    if (i > 4)
                        break;
                    XmlNode dataNode = games[i];
                    Games[i].NameGame = dataNode.ChildNodes[0].InnerText;
                    Games[i].ImageGame = dataNode.ChildNodes[1].InnerText;
                    Games[i].LinkGame = "http://www.windowsphone.com/s?appid=" + dataNode.ChildNodes[2].InnerText.Replace("mid:", string.Empty);
                }
                break;
        }
        isLoaded = true;
    }

    void Update()
    {
        if (isLoaded)
        {
            Games[0].UpdateImage();
            Games[1].UpdateImage();
            Games[2].UpdateImage();
            Games[3].UpdateImage();
            // Cleared right away so the image downloads start only once per load.
            isLoaded = false;
        }
    }
}
