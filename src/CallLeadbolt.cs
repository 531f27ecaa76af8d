using UnityEngine;


public class CallLeadbolt : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Requests a display ad once, when this object starts.
        LeadboltAd.loadDisplayAd();

    }


    // Update is called once per frame
    void Update()
    {

    }
}
