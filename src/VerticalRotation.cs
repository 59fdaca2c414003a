using UnityEngine;

public class VerticalRotation : MonoBehaviour
{

    public string axis;
    public float value;
    public float time;
    public float delay;
    [SerializeField]
    public iTweened.EaseType easeType;
    // Start is called before the first frame update
    void Start()
    {
          // Same ping-pong move as VerticalMovement, driven by axis and value in local space.
          iTweened.MoveTo(gameObject, iTweened.Hash(axis,value,"isLocal",true,"easetype",easeType,"looptype",iTweened.LoopType.pingPong,"time",time,"delay",delay));
    }
}
