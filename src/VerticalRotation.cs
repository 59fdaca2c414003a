using UnityEngine;

public class VerticalRotation : MonoBehaviour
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
          // Rocks there and back about axis to the angle value, where VerticalMovement moves.
          iTween.RotateTo(gameObject, iTween.Hash(axis,value,"isLocal",true,"easetype",easeType,"looptype",iTween.LoopType.pingPong,"time",time,"delay",delay));
    }
}
