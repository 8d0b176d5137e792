/*
 * Two-valued permission outcome, with granted stored as zero and denied as minus one.
 */
using UnityEngine;

public enum AndroidPermissionGrantResult
{
    GRANTED = 0,
    DENIED=-1
};
