// Stand-in for the rewarded-video ad service: no video is shown here; show_AD_Video logs and, as a
// video watched to its end, raises videocomplete once.
using System;
using UnityEngine;

public class MainAdsManagerController
{
    public static MainAdsManagerController instance = new MainAdsManagerController();
    public static event EventHandler videocomplete;

    public void removeall_rewardevent() => videocomplete = null;

    public void show_AD_Video()
    {
        Debug.Log("Ad: show_AD_Video");
        videocomplete?.Invoke(this, EventArgs.Empty);
    }
}
