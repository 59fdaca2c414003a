/*
 * Shows the privacy policy panel only on the first Start in the session; later starts hide it.
 */
using UnityEngine;

public class Privacy : MonoBehaviour
{

    public static bool onetime = true;
    // Use this for initialization
    public GameObject privacypolicypanel;
    void Start()
    {
       
     
        // The flag is static, so every instance and scene reload shares it.
        if (!onetime)
        {
            Debug.Log("!onetime");
            privacypolicypanel.SetActive(false);
        }


        Debug.Log("two_time");
        onetime = false;
    }

 





}
