/*
 * Turns two other objects on and off whenever this component is enabled or disabled.
 */
using UnityEngine;

public class OnEnableDisable : MonoBehaviour
{
    public GameObject TempObj;
    public GameObject TempObj2;
    void OnEnable()
    {
        TempObj.SetActive(true);
        TempObj2.SetActive(true);
    }
    void OnDisable()
    {
        TempObj.SetActive(false);
        TempObj2.SetActive(false);
    }
}
