/*
 * Water quality levels valued 0 to 2, where a higher number means higher quality.
 */
using UnityEngine;

public enum WaterQuality
{
    High = 2,
    Medium = 1,
    Low = 0,
}
