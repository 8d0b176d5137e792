/*
 * Names four screen rotations in quarter-turn steps.
 */
using UnityEngine;

public enum AndroidScreenRotation {
    ROTATION_0=0,
    /// <summary>
    /// Implicit values continue from zero: this is 1, then 2 and 3.
    /// </summary>
    ROTATION_90,
    ROTATION_180,
    ROTATION_270
}
