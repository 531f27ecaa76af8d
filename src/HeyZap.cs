using UnityEngine;

public class HeyZap : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // The SDK is started before the interstitial is requested.
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.show("");
    }


    // Update is called once per frame
    void Update()
    {
    }
}
