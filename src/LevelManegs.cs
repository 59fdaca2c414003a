/*
 * Keeps the current level index in a static field that starts at 0 and outlives scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManegs : MonoBehaviour
{
    public static int Levelindex=0;
}
