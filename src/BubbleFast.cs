using UnityEngine;

/// <summary>
/// Pulses its object's scale while enabled. LevelSelection enables it on the newest unlocked level.
/// </summary>
public class BubbleFast : MonoBehaviour
{
    public float speed = 8f;
    public float amount = 0.1f;
    float pulseTime;

    void Update()
    {
        pulseTime += Time.deltaTime;
        float scale = 1 + Mathf.Sin(pulseTime * speed) * amount;
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
