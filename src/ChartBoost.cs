using UnityEngine;

public class ChartBoost : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
        // Init must run before any interstitial is shown.
        Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
        Chartboost.CBBinding.showInterstitial("Default");
    }


    // Update is called once per frame
    void Update ()
	{
        // Each release of Escape or the Android back key shows another interstitial.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Show interstitial
            Chartboost.CBBinding.showInterstitial("Default");
        }
    }
}
