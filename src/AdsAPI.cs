using UnityEngine;

/// <summary>
/// Asks the ad plugin that AdmobInterstitial uses, with its unit id, to load and show an
/// interstitial.
/// </summary>
public class AdsAPI
{
    private static AdsAPI instance;
    private AndroidJavaObject jo = new AndroidJavaObject("com.example.googleplayplugin.playads", new object[0]);

    public static AdsAPI Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsAPI();
            }
            return instance;
        }
    }

    public void PauseMenuAD()
    {
        this.jo.Call("playintads", new object[] { AdmobInterstitial.InterUnit_Id });
        this.jo.Call("displayInterstitial", new object[0]);
    }
}
