// Plain stand-in for the RiseSdk ad SDK, not the SDK: each call prints what the player would get;
// a reward ad is always ready, and the exit prompt is taken as answered yes.
using UnityEngine;

public class RiseSdk
{
    public static RiseSdk Instance { get; } = new RiseSdk();

    public void ShowBanner(int position)
    {
        MonoBehaviour.print("banner ad at " + position);
    }

    public void ShowAd(string tag)
    {
        MonoBehaviour.print("interstitial ad " + tag);
    }

    public bool HasRewardAd()
    {
        return true;
    }

    public void ShowRewardAd(int id)
    {
        MonoBehaviour.print("reward ad " + id);
    }

    public void Rate()
    {
        MonoBehaviour.print("rate prompt");
    }

    public void OnExit()
    {
        Application.Quit();
    }
}
