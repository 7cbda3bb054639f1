using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Interstitial ads at the game's break points. Each call shows the "video" placement when an ad is
/// ready and does nothing when none is.
/// </summary>
public class Adsmanager : MonoBehaviour
{
    public static Adsmanager instance;

    void Awake()
    {
        instance = this;
    }

    public void Add1() { ShowVideo(); }
    public void Add2() { ShowVideo(); }
    public void Add3() { ShowVideo(); }
    public void Add4() { ShowVideo(); }
    public void Add5() { ShowVideo(); }
    public void Home() { ShowVideo(); }
    public void Restart() { ShowVideo(); }
    public void SuccessNext() { ShowVideo(); }
    public void StartOk() { ShowVideo(); }
    public void InappPlay() { ShowVideo(); }

    void ShowVideo()
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
