/*
 * Has an Android Java plugin object start loading an interstitial on wake, then polls it each
 * frame and shows the ad once one is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    [NonSerialized]
    private static AdmobInterstitial s_Controller;
    [NonSerialized]
    private static AndroidJavaObject jo;
    [NonSerialized]
    private static int iTime;
    [NonSerialized]
    public static string InterUnit_Id;
    public bool canDisplay;
    public string interstitialId;

    public AdmobInterstitial()
    {
        this.canDisplay = true;
    }

    public void Awake()
    {
        InterUnit_Id = this.interstitialId;
        s_Controller = this;
        // The handle is static, so a previous instance's object is released first.
        if (jo != null) jo.Dispose();
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads", new object[0]);
        jo.Call("playintads", new object[] { InterUnit_Id });
    }

    public void Update()
    {
        if (jo.Call<bool>("isInterstitialLoaded", new object[0]) && this.canDisplay)
        {
            // Cleared first, so each component shows at most one ad.
            this.canDisplay = false;
            jo.Call("displayInterstitial", new object[0]);
        }
    }
}
