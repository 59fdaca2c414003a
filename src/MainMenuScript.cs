/*
 * Main menu controller. It seeds the saved balance, shows it, and handles Escape across the video,
 * exit and privacy policy panels using three flags. Play shows a loading screen and, after a
 * delay, opens the gun selection panel in this scene instead of loading another scene. Rewarded
 * videos add 100 to the saved "TotalEarning", and the policy buttons record acceptance in
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour
{

    public GameObject rateusbutton;
    public GameObject moreapp;
    public GameObject privacypolicybutton;
    public GameObject loading;
    public GameObject GunSelectionPanel;
    public GameObject exitPanel;
    public GameObject privacyPolicyPanel;

    public GameObject WatchVideo;

    public GameObject playbutton;
    public GameObject quitbutton;

    private bool isExit;
    private bool isPrivacyPolicy;
    private bool isWatchVideo;
    public AudioSource Gamesounds;
    public AudioSource MusicButton;

    /// <summary>
    /// Static, so it keeps its value across scene loads. The first Start in a run skips the
    /// Adscaller call, and every later return to the menu makes it.
    /// </summary>
    private static bool onetime = true;
    public Text totalearning;

    public static bool PPolicy = true;




    void Start()
    {

        if (!onetime && Adscaller.instance != null)
        {
            Adscaller.instance.on_levelselection();
        }
        onetime = false;
        Time.timeScale = 1;
        // Writes back the saved value, or 300 when none exists, so a first run starts with 300 and
        // existing balances are unchanged.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning", 300));
        totalearning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");
        isExit = false;
        isWatchVideo = false;
    }

    void Update()
    {
        // Escape acts only when at most one panel flag is set. With two set, for example video and
        // privacy policy, no branch matches and Escape does nothing. The branches close the video
        // panel, close the exit panel, open the exit panel, or close the policy panel.
        if (Input.GetKeyDown(KeyCode.Escape) && isWatchVideo && !isExit && !isPrivacyPolicy )
        {
            isWatchVideo = false;
            WatchVideo.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isWatchVideo && isExit && !isPrivacyPolicy )
        {
            isExit = false;
            exitPanel.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isWatchVideo && !isExit && !isPrivacyPolicy )
        {
            isExit = true;
            exitPanel.SetActive(true);
            if (Adscaller.instance != null) Adscaller.instance.on_exit_AD();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isWatchVideo && !isExit && isPrivacyPolicy)
        {
            isPrivacyPolicy = false;
            privacyPolicyPanel.SetActive(false);
        }

    }

    public void MoreApps()
    {
        ReaderXMLController.instance.moreapps_Link();
        MusicButton.Play();
    }
    public void RateUs()
    {
        
        ReaderXMLController.instance.rateus_Link();
        MusicButton.Play();
        
    }

    /// <summary>
    /// Opens the URL passed in by the button and records "privacypolicy" as 1; isPrivacyPolicy is
    /// cleared without hiding the panel.
    /// </summary>
    public void PrivacyPolicy(string pp)
    {
        isPrivacyPolicy = false;

        Application.OpenURL(pp);
        MusicButton.Play();
        PlayerPrefs.SetInt("privacypolicy", 1);
    }
    public void Play()
    {
        MusicButton.Play();
        // The delay is 7 seconds without Adscaller.instance and 5 seconds with it; nextscene is
        // called by name.
        if (Adscaller.instance == null)
        {
            loading.SetActive(true);
            Invoke("nextscene", 7f);
        }
        else
        {
            loading.SetActive(true);
            Invoke("nextscene", 5f);
        }
    }


    /// <summary>
    /// Only swaps panels; no scene is loaded.
    /// </summary>
    void nextscene()
    {
        loading.SetActive(false);
        GunSelectionPanel.SetActive(true);
    }

    public void Back_To_MainMenu()
    {
        playbutton.SetActive(true);
        quitbutton.SetActive(true);
    }


    public void ExitFun()
    {
        isExit = true;
        exitPanel.SetActive(true);
        if (Adscaller.instance != null) Adscaller.instance.on_exit_AD();
    }

    public void YesExit()
    {
        Application.Quit();
    }
    public void NoQuit()
    {
        isExit = false;
        exitPanel.SetActive(false);

    }
    public void LevelSelectionFalse()
    {
    }

    public void RewardedVideo()
    {

        MainAdsManagerController.instance.removeall_rewardevent();
        // earningtext runs when the static videocomplete event is raised, after
        // removeall_rewardevent has been called.
        MainAdsManagerController.videocomplete += earningtext;
        MainAdsManagerController.instance.show_AD_Video();
    }


    void earningtext(object sender, EventArgs e)
    {

        int Earning = PlayerPrefs.GetInt("TotalEarning");
        // Example: 300 becomes 400.
        Earning += 100;
        PlayerPrefs.SetInt("TotalEarning", Earning);
        totalearning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");
    }


    public void PrivacyPolicyShowPanel()
    {
        isPrivacyPolicy = true;
        privacyPolicyPanel.SetActive(true);
    }
    public void PrivacyPolicyHidePanel()
    {
        isPrivacyPolicy = false;
        privacyPolicyPanel.SetActive(false);
        PlayerPrefs.SetInt("privacypolicy", 1);
    }
    public void shop()
    {
        isWatchVideo = true;
        WatchVideo.SetActive(true);
    }

    public void Nowatchvideo()
    {
        isWatchVideo = false;
        WatchVideo.SetActive(false);
    }

    public void UnlockAll()
    {

    }

    public void visitPrivacyPolicy()
    {
        Application.OpenURL("https://privacy.example/");
    }

    public void HidePrivacyPolicypanel()
    {


        // Records "IsfirstTime" as 1, whereas PrivacyPolicyHidePanel records "privacypolicy".
        PlayerPrefs.SetInt("IsfirstTime", 1);
        isPrivacyPolicy = false;
        privacyPolicyPanel.SetActive(false);

    }
}
