/*
 * Moves the object in local space to value along the named axis and back, in an endless iTween
 * ping-pong loop using the inspector-set time, delay and ease.
 */
using UnityEngine;

public class VerticalMovement : MonoBehaviour
{
    public string axis;
    public float value;
    public float time;
    public float delay;
    [SerializeField]
    public iTween.EaseType easeType;


    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash(axis,value,"isLocal",true,"easetype",easeType,"looptype",iTween.LoopType.pingPong,"time",time,"delay",delay));
    }
}
