using UnityEngine;

[System.Serializable]
public class LeadboltAd : MonoBehaviour 
{

// Use this for initialization
public void Start () 
{

}

// Update is called once per frame
public void Update () 
{

}

public void onModuleFailedEvent()
{
   loadDisplayAd();
}

public static void loadDisplayAd()
{
  // The section id is passed as the literal text shown here.
  AdController.initAdWithSectionId("YOUR_SECTION_ID",AdController.TYPE_DISPLAY);
  AdController.loadAdToCache();
  AdController.loadAd();
}
}
