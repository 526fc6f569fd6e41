// Stands in for the ad service: no ads are shown or paid for; asking for a rewarded video is logged.
using UnityEngine;

public class AdmobManager
{
    public static readonly AdmobManager Instance = new AdmobManager();

    public void prepareVideo()
    {
        Debug.Log("AdmobManager: rewarded video asked for");
    }
}
