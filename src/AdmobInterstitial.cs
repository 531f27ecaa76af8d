using UnityEngine;

/// <summary>
/// Android only, through a Java plugin object.
/// </summary>
public class AdmobInterstitial : MonoBehaviour
{
    public bool  bol_ = true;

    private static AdmobInterstitial s_Controller = null;
    private static AndroidJavaObject jo;
    private static int iTime = 0;

    // ID's for ad units created.
    public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    // Use this for initialization
    public void Awake()
    {
        s_Controller = this;
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        // The ad is requested here and shown later, once loaded.
        jo.Call("playintads", InterUnit_Id);
    }

    // Update is called once per frame
    public void Update()
    {
        // Polled every frame; bol_ is cleared after the first display, so each instance shows at
        // most one interstitial.
        if (jo.Call<bool>("isInterstitialLoaded") && bol_==true)
        {
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }
}
