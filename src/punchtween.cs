/*
 * Gives a punch-scale pop every time the object is enabled, sized 1.2 on x and y over one second,
 * ignoring time scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class punchtween : MonoBehaviour
{
    public LoopType loopType;
    private void OnEnable()
    {
        iTween.PunchScale(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 1f, "isLocal", true, "ignoretimescale", true, "LoopType", loopType, "oncomplete", "tweenComplete"));
    }
    // Update is called once per frame
    void Update()
    {



    }
    /// <summary>
    /// The chosen value is passed into the tween hash under the "LoopType" key.
    /// </summary>
    public enum LoopType
    {
        none,
        loop,
        pingPong
    }
}
