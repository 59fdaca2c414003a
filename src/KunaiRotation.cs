using UnityEngine;

public class KunaiRotation : MonoBehaviour
{

    public float xSpeed;
    public float ySpeed;
    public float zSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speeds are degrees per second about local axes; zSpeed 360 gives one turn per second.
        transform.Rotate(xSpeed*Time.deltaTime,ySpeed*Time.deltaTime,zSpeed*Time.deltaTime);
    }
}
