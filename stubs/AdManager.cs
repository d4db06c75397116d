// A plain stand-in for the ad service: it shows no ad, it only writes to the engine stand-in's
// log which ad the game asked for.
using UnityEngine;

public class AdManager {

    public static void showAM()
    {
        Engine.Log("ad requested: showAM");
    }

    public static void showUnityAd()
    {
        Engine.Log("ad requested: showUnityAd");
    }
}
