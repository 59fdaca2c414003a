/*
 * Level selection screen that unlocks buttons from the saved "UnlockedLevel" count and loads the
 * gameplay scene for any unlocked level. It handles Escape for its video and exit panels, and adds
 * 100 to the saved balance when a rewarded video completes. The earnings label is refreshed from
 * PlayerPrefs every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance.
    /// </summary>
    public static LevelSelection instance;
    public GameObject loading;
    public GameObject UnlockAll;
    public GameObject watchvideoanel;
    public GameObject exitpanel;

    public UnityEngine.UI.Button[] levelsHolder;
    public GameObject[] LockHolder;

    int unlockLevelNum;
    int levelNumber;

    private bool isWatchVideo;
    private bool isExit;

    public Text totalearning;
    int Earning;
    private bool isRateUS;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        instance = this;
        // A stored 0 means no value yet, so the count is seeded with 1 and the first level opens
        // on a fresh install.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        UnlockLevels(unlockLevelNum);
    }
    public void Back_to_mainmenu()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }

    void Start()
    {
        isExit = false;
        isExit = false;
        Time.timeScale = 1;

        levelNumber = 1;
    }
    void Update()
    {
        // The video panel takes priority; Escape toggles the exit panel only while the video panel
        // is closed.
        if (Input.GetKeyDown(KeyCode.Escape) && isWatchVideo)
        {
            isWatchVideo = false;
            watchvideoanel.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isWatchVideo && !isExit)
        {
            isExit = true;
            exitpanel.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && !isWatchVideo && isExit)
        {
            isExit = false;
            exitpanel.SetActive(false);
        }

        totalearning.text = "$ " + PlayerPrefs.GetInt("TotalEarning").ToString();
        
    }



    /// <summary>
    /// Hides the child at position 1 on each of the first num buttons, then enables the BubbleFast
    /// component on the last unlocked button and makes it interactable. Example: a count of 3
    /// clears buttons 0 to 2 and highlights button 2. levelsHolder must have at least num entries.
    /// </summary>
    void UnlockLevels(int num)
    {
        for (int i = 0; i < num; i++)
        {
            levelsHolder[i].transform.GetChild(1).gameObject.SetActive(false);
        }
        levelsHolder[unlockLevelNum - 1].GetComponent<BubbleFast>().enabled = true;
        levelsHolder[unlockLevelNum - 1].GetComponent<UnityEngine.UI.Button>().interactable = true;
    }

    /// <summary>
    /// levelNum is 1-based, and a level above the unlocked count is ignored. Example: levelNum 3
    /// saves "Level" as 3 and sets Levelindex to 2.
    /// </summary>
    public void LoadLevel(int levelNum)
    {
        if (unlockLevelNum >= levelNum)
        {
            PlayerPrefs.SetInt("Level", levelNum);
            LevelManegs.Levelindex = levelNum - 1;
            loading.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
    }


public void Go_To_GamePlay()
{
    loading.SetActive(true);
    SceneManager.LoadScene("Gameplay");
}
    public void shop()
    {
        isWatchVideo = true;
        watchvideoanel.SetActive(true);
    }

     public void Nowatchvideo()
    {
        isWatchVideo = false;
        watchvideoanel.SetActive(false);
    }

    public void WatchVideo()
    {
        MainAdsManagerController.instance.removeall_rewardevent();
        // earningtext runs whenever the static videocomplete event is raised;
        // removeall_rewardevent is called before subscribing.
        MainAdsManagerController.videocomplete += earningtext;
        MainAdsManagerController.instance.show_AD_Video();
    }

    void earningtext(object sender, EventArgs e)
    {

        int Earning = PlayerPrefs.GetInt("TotalEarning");
        // Example: a balance of 250 becomes 350.
        Earning += 100;
        PlayerPrefs.SetInt("TotalEarning", Earning);
        totalearning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");
    }

    public void YesExit()
    {
        Application.Quit();
    }

    public void NoQuit()
    {
        isExit = false;
        exitpanel.SetActive(false);
    }


}
