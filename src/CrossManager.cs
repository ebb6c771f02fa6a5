/*
 * Fetches remote text that decides whether a cross-promotion image is shown, then downloads that
 * image into a RawImage. Start runs the fetches in order, each waiting on the one before, and
 * stores the game link that openLink later opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CrossManager : MonoBehaviour {

    public string gameurl;
    public string photourl;
    public string adsStatus;

    string adstxt = "http://m.crosspromo.example/ads.txt";
    string imgtxt = "http://m.crosspromo.example/photo.txt";
    string statustxt = "http://m.crosspromo.example/status.txt";
   

    public Button moreGameButton;
    public RawImage gameImage;
    
    IEnumerator Start () {

     
        gameImage.gameObject.SetActive(false);
        WWW status = new WWW(statustxt);
        yield return status;
        adsStatus = status.text;

        // Exact string match: a status of "1 " or "1\n" counts as off, and the image stays hidden.
        if (adsStatus == "1")
        {
            gameObject.AddComponent<SpriteRenderer>();
            WWW adstext = new WWW(adstxt);
            yield return adstext;
            gameurl = adstext.text;

            WWW photo = new WWW(imgtxt);
            yield return photo;
            photourl = photo.text;

            WWW www = new WWW(photourl);
            yield return www;


            gameImage.texture = www.texture;
            gameImage.gameObject.SetActive(true);
        }
    }

    public void openLink() {

        // gameurl stays null until Start's second fetch finishes, so an early click does nothing.
        if (IsWebUrl(gameurl))
        {
            Application.OpenURL(gameurl);
        }
    }

    private static bool IsWebUrl(string url) {
        Uri uri;
        if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
        {
            return false;
        }
        // Any other scheme, such as file or mailto, returns false.
        return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
    }


}
