/*
 * Runs one level's flow by switching UI panels and Time.timeScale. The scene opens frozen on the
 * mission panel, and OnMissionStart unfreezes it. The pause, time-up, fail and success handlers
 * each freeze time again, hide the gameplay UI and show their own panel. Success adds 300 to the
 * stored TotalEarning and may raise UnlockedLevel. The navigation handlers set timeScale back to 1
 * before loading a scene. Ad calls go through Adscaller.instance only when it is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it stays null until a GameManager has woken, and the last one to wake
	/// overwrites it.
	/// </summary>
	public static GameManager instance;
	public GameObject Sucesspanel,
		Failedpanel,
		Timeuppanel,
		Pausedpanel,
		Missionpanel,
		ImageFade,
		pausedbt,
		gameplay,
		gamecontrol;

	public AudioClip onsucess,
		onfail,
		btsound,
		ReadySound;

	public GameObject AnimCamera,
		health,
		missionFailed,
		missionAccomp,
		misionjob;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		showMissionDescription ();

	}

	IEnumerator startAnimation ()
	{
		AnimCamera.SetActive (true);

		if (LevelManegs.Levelindex == 0) {
			AnimCamera.GetComponent<Animator> ().SetTrigger ("Anim1");
		} else if (LevelManegs.Levelindex == 1) {
			AnimCamera.GetComponent<Animator> ().SetTrigger ("Anim2");
		} else if (LevelManegs.Levelindex == 2) {
			AnimCamera.GetComponent<Animator> ().SetTrigger ("Anim3");
		} else if (LevelManegs.Levelindex == 3) {
			AnimCamera.GetComponent<Animator> ().SetTrigger ("Anim4");
		} else if (LevelManegs.Levelindex == 4) {
			AnimCamera.GetComponent<Animator> ().SetTrigger ("Anim4");
		}
		
		yield return new WaitForSeconds (4.5f);
		ImageFade.GetComponent<Animator> ().SetTrigger ("fade");
		AnimCamera.SetActive (false);
		Invoke ("showMissionDescription", 1f);

	}

	public void showMissionDescription ()
	{
		// A timeScale of 0 halts time-scaled updates, so play waits here until OnMissionStart sets
		// it back to 1.
		Time.timeScale = 0;
		Missionpanel.SetActive (true);
	}

	public void ClearGamePlayUI ()
	{
		pausedbt.SetActive (false);
		gameplay.SetActive (false);
		gamecontrol.SetActive (false);
	}

	public void ShowGamePlayUI ()
	{
		pausedbt.SetActive (true);
		gameplay.SetActive (true);
		gamecontrol.SetActive (true);
	}

	public void OnPause ()
	{
		Time.timeScale = 0;
		ClearGamePlayUI ();
		Pausedpanel.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (btsound);
		if (Adscaller.instance != null) Adscaller.instance.on_pause_AD ();
	}

	public void OnTimesup ()
	{
		if (Adscaller.instance != null) Adscaller.instance.on_fail_sucess_commercial_AD ();
		Time.timeScale = 0;
		ClearGamePlayUI ();
		Timeuppanel.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (onfail);
	}

	public void OnFailed ()
	{
		print ("fail");
		Time.timeScale = 0;
		ClearGamePlayUI ();
		Failedpanel.SetActive (true);


		if (Adscaller.instance != null) Adscaller.instance.on_fail_sucess_commercial_AD ();
		GetComponent<AudioSource> ().PlayOneShot (onfail);
	}


	/// <summary>
	/// Invoke counts scaled time, so the delay only runs down while timeScale is above zero.
	/// </summary>
	public void OnFailedAfter (float settime)
	{
		Invoke ("OnFailed", settime);
	}

	public void OnSucessAfter (float settime)
	{
		Invoke ("OnSucess", settime);
	}

	public void OnSucess ()
	{
		print ("sucess");
		// Each success adds 300, replays of cleared levels included; GetInt returns 0 while the
		// key is unset.
		PlayerPrefs.SetInt ("TotalEarning", PlayerPrefs.GetInt ("TotalEarning") + 300);
		// For example, clearing Levelindex 2 with UnlockedLevel 3 tests 3 >= 3, so it becomes 4;
		// replaying index 0 then tests 1 >= 4 and leaves it unchanged.
		if(LevelManegs.Levelindex+1>=PlayerPrefs.GetInt("UnlockedLevel")){
			PlayerPrefs.SetInt("UnlockedLevel",LevelManegs.Levelindex+2);
		}
		Time.timeScale = 0;
		ClearGamePlayUI ();
		Sucesspanel.SetActive (true);
		if (Adscaller.instance != null) Adscaller.instance.on_fail_sucess_commercial_AD ();
		GetComponent<AudioSource> ().PlayOneShot (onsucess);
	}

	public void OnMainMenu ()
	{
		Time.timeScale = 1;
		GetComponent<AudioSource> ().PlayOneShot (btsound);
		// This loads build index 1, whereas OnRestart reloads the active scene's own index.
		SceneManager.LoadScene (1);
	}

	public void OnRestart ()
	{
		GetComponent<AudioSource> ().PlayOneShot (btsound);

		// timeScale is global and survives scene loads, so without this reset the reloaded scene
		// would start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void OnResume ()
	{
		GetComponent<AudioSource> ().PlayOneShot (btsound);

		Time.timeScale = 1;
		ShowGamePlayUI ();
		Pausedpanel.SetActive (false);
	}

	public void OnNext ()
	{
		GetComponent<AudioSource>().PlayOneShot (btsound);
		Time.timeScale = 1;
		// The index wraps after 9: from 9 it returns to 0, otherwise it adds one. Either way it is
		// saved under LeveliNDEX and the active scene is reloaded by name.
		if(LevelManegs.Levelindex >= 9)
		{
			LevelManegs.Levelindex = 0;
			PlayerPrefs.SetInt("LeveliNDEX", LevelManegs.Levelindex);
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
		else
		{
			LevelManegs.Levelindex++;
			PlayerPrefs.SetInt("LeveliNDEX", LevelManegs.Levelindex);
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}

	public void OnMissionStart ()
	{
		GetComponent<AudioSource>().PlayOneShot (ReadySound);
		Missionpanel.SetActive (false);
		ShowGamePlayUI ();
		Time.timeScale = 1;

	}
}
