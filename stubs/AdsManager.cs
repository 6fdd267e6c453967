// Stand-in for the ad service: each call logs what it would do and no ad is shown.
using UnityEngine;

public enum ReachedPage { InGame, LevelComplete }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;
    public float levelCompleteAdDelay;

    void Awake() => Instance = this;

    public void ShowBanner() => Log("ShowBanner");

    public void DestroyBanner() => Log("DestroyBanner");

    public void ShowUnityNoNSkipAd() => Log("ShowUnityNoNSkipAd");

    public void SetStatus(ReachedPage page) => Log("SetStatus " + page);

    public void SetStatusWithDelay(ReachedPage page, float delay) => Log("SetStatusWithDelay " + page + " " + delay);

    static void Log(string call) => Debug.Log("Ads stand-in: " + call + " (no ad shown)");
}
