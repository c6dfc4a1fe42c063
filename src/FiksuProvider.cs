/*
 * Passes in-app product ids from local parameters to the Fiksu SDK, and starts the SDK once both a
 * live instance and those ids exist. Launch turns parameter keys into ids in a static array and
 * starts the SDK if Initialize has already run. Initialize records the instance and starts the SDK
 * if Launch has already run, so the two calls can come in either order.
 */
using UnityEngine;

public class FiksuProvider : MonoBehaviour,IProvider
{
    private static FiksuProvider instance;
    private bool isProviderEnable = true;

    public FiksuProvider ()
    {
    }

    public static string[] inapps = null;

    public event AdAction FalseBackFromBackgroundEvent;

    public void Initialize(Transform parent, string[] ids)
    {
        if (parent != null)
            transform.parent = parent;
        instance = this;
        if (inapps != null) {
            LaunchFiksu(inapps);
        }
    }

    public static void Launch(string[] inAppsKeys)
    {
        // A key with no local parameter leaves its slot null, so three keys with one missing give
        // an array of three with one null entry.
        inapps = new string[inAppsKeys.Length];
        for (int i=0; i!=inAppsKeys.Length;i++)
        {
            string inapp;
            if (!TryGetInapp (inAppsKeys[i],out inapp))
                continue;

            inapps [i] = inapp;
        }

        if (instance != null)
            instance.LaunchFiksu (inapps);
    }

    void LaunchFiksu(string[] productIds)
    {
        Debug.Log ("LAUNCH FIKSU");
        bool testMode = false;

        // Test mode turns on only when the parameter is exactly the uppercase string TRUE.
        if (PluginManager.GetLocalParameter ("fiksuTestMode") == "TRUE")
            testMode = true;
        Fiksu.Initialize (new System.Collections.Generic.Dictionary<string,object>{
            {Fiksu.ITunesApplicationIDKey,PluginManager.GetLocalParameter("appId")},
            {Fiksu.DebugModeEnabledKey,testMode},
            {Fiksu.ProductIdentifiersKey,productIds}
        });

        // Turns tracking on after initialization whenever it is found off.
        if (!Fiksu.IsAppTrackingEnabled ())
            Fiksu.SetAppTrackingEnabled (true);
    }

    static bool TryGetInapp(string key,out string inapp)
    {
        inapp = PluginManager.GetLocalParameter (key);
        if (inapp == null) {
            if (PM.Utils.PMLogger.DEBUG)
            {
                PM.Utils.PMLogger.Log("Plugin Manager dont have inapp with key=" + key + " in file with local parameters, please add this tag to local parameters file");
            }
            return false;
        }
        return true;
    }



    public bool IsProviderEnable {
        get {
            return this.isProviderEnable;
        }
        set {
            isProviderEnable = value;
        }
    }
}
