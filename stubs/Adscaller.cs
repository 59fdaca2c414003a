// Stand-in for the game's ad service (interstitials at pause, fail/success, exit and return to the
// menu): no ads are shown here, each call logs its placement.
using UnityEngine;

public class Adscaller
{
    public static Adscaller instance = new Adscaller();

    public void on_pause_AD() => Debug.Log("Ad: on_pause_AD");
    public void on_fail_sucess_commercial_AD() => Debug.Log("Ad: on_fail_sucess_commercial_AD");
    public void on_exit_AD() => Debug.Log("Ad: on_exit_AD");
    public void on_levelselection() => Debug.Log("Ad: on_levelselection");
}
