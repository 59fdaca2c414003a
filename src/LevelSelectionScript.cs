/*
 * A second level selection screen. Each unlocked level gets an interactable button and a hidden
 * overlay image, at the same position in level and level2. Start unlocks from the saved 0-based
 * "LeveliNDEX", while levelCheck uses the "UnlockedLevel" count. PlayLevel maps the chosen number
 * to LevelManegs.Levelindex and loads the gameplay scene after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{
    public GameObject watchvideopanel;
    public GameObject loadingScreenObject;
    public GameObject level_selection;
    public GameObject[] level;
    public GameObject[] level2;

    private int playerPrefUnlockValue;
    public Text TotalEarning;
    public AudioSource ClickSound;
    void Awake()
    {
        Time.timeScale = 1;
    }
    void Start(){
    TotalEarning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");
    unlockingLevels();
    }

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(5);
        loadingScreenObject.SetActive(false);
    }


    public void level_selection_initaliztion()
    {
        Time.timeScale = 1;
        levelCheck();

    }

    public void levelCheck()
    {
        // The count of unlocked levels, as GameManager.OnSucess and LevelSelection save it.
        playerPrefUnlockValue = PlayerPrefs.GetInt("UnlockedLevel", 1);
        // Exclusive bound, since the value is a count: a count of 3 unlocks positions 0 to 2.
        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Button>().interactable = true;
            level2[i].GetComponent<Image>().enabled = false;
        }
    }
    public void unlockingLevels(){
        playerPrefUnlockValue = PlayerPrefs.GetInt("LeveliNDEX");
        // Inclusive bound: a saved index of 2 unlocks positions 0, 1 and 2, and an unset value of
        // 0 unlocks only the first.
        for (int i = 0; i <= playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Button>().interactable = true;
            level2[i].GetComponent<Image>().enabled = false;
        }
    }

    public void PlayLevel(int levelNumber)
    {
        // The delay is 7 seconds when Adscaller.instance exists and 5 seconds otherwise;
        // "Selected_level" is saved only in the first case.
        if (Adscaller.instance != null)
        {
            ClickSound.Play();
            loadingScreenObject.SetActive(true);
            PlayerPrefs.SetInt("Selected_level", levelNumber);
            // Invoke finds the method by name, so nextscene must keep that name.
            Invoke("nextscene", 7f);
        }
        else
        {
        loadingScreenObject.SetActive(true);
            Invoke("nextscene", 5f);
        }
        // Numbers above 10 map to the number minus 11, so 12 gives 1; other numbers are 1-based,
        // so 5 gives 4. The index is set now, before the delayed nextscene runs.
        if(levelNumber >10){
            LevelManegs.Levelindex = levelNumber - 11;
        }
        else{
            levelNumber -- ;
            LevelManegs.Levelindex  = levelNumber;
        }
       
    }
 void nextscene()
    {
        SceneManager.LoadScene("GamePlay");
    }
    public void backButton()
    {
        ClickSound.Play();
        level_selection.SetActive(false);
        loadingScreenObject.SetActive(true);
        SceneManager.LoadScene("MainMenu");
    }
    public void shop()
    {
        ClickSound.Play();
        loadingScreenObject.SetActive(false);
        watchvideopanel.SetActive(true);
    }

     


}
