// Stand-in for the game's Android ad plug-in, the Java class com.example.googleplayplugin.playads
// that AdmobInterstitial reaches through AndroidJavaObject: a requested interstitial becomes
// loaded; displaying it prints and clears it.
using System;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string loadedUnit;

        public void playintads(string unitId)
        {
            Console.WriteLine($"[ad] AdMob interstitial requested {unitId}");
            loadedUnit = unitId;
        }

        public bool isInterstitialLoaded() => loadedUnit != null;

        public void displayInterstitial()
        {
            Console.WriteLine($"[ad] AdMob interstitial shown {loadedUnit}");
            loadedUnit = null;
        }
    }
}
