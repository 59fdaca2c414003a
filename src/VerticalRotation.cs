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
          // Rocks there and back about axis to the angle value, where VerticalMovement moves.
          iTweened.RotateTo(gameObject, iTweened.Hash(axis,value,"isLocal",true,"easetype",easeType,"looptype",iTweened.LoopType.pingPong,"time",time,"delay",delay));
    }
}
