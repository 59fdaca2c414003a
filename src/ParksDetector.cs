/*
 * Fills a progress bar while this object stays inside a trigger whose collider is named
 * "parkcollider". Entering shows the bar at zero, and leaving hides and resets it. A full bar is
 * hidden, the parked clip plays, progress is reported to ObjectivesHandler and this object is
 * deactivated.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class ParksDetector : MonoBehaviour
{

    public GameObject Background;
    public GameObject Foreground;

    public AudioSource audioSource;
    public AudioClip carParkedAudio;
    bool loopcheck;

	void Start () {
		loopcheck = true;
	}
	
	void OnTriggerEnter(Collider colInfo)
    {
        if (colInfo.gameObject.name == "parkcollider")
        {
            Debug.Log("Parked"+colInfo.gameObject.name);
            Foreground.SetActive(true);
            Background.SetActive(true);
            Foreground.GetComponent<Image>().fillAmount = 0;
        }
    }

    void OnTriggerStay(Collider colInfo)
    {
        if (colInfo.gameObject.name == "parkcollider")
        {
            // Adds 0.002 per physics callback, so 500 callbacks fill the bar; at Unity's default
            // 0.02 s fixed step, that is about 10 seconds inside the trigger.
            Foreground.GetComponent<Image>().fillAmount = Foreground.GetComponent<Image>().fillAmount + 0.002f;

            if (Foreground.GetComponent<Image>().fillAmount >= 1)
            {

                Foreground.SetActive(false);
                Background.SetActive(false);
                audioSource.PlayOneShot(carParkedAudio, 0.9f);
                if(loopcheck){
                ObjectivesHandler.instance.Progressed();
                
            }
            		// Deactivating this object stops further trigger callbacks, so one full bar
            		// reports progress once.
            		gameObject.SetActive(false);
            }



        }
    }
    void OnTriggerExit(Collider colInfo)
    {  
        if (colInfo.gameObject.name == "parkcollider")
        {
            Foreground.GetComponent<Image>().fillAmount = 0;
            Foreground.SetActive(false);
            Background.SetActive(false);
        }
    }
}
