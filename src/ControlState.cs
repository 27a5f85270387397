/*
 * Names seven control states, from awaiting a first touch to awaiting no fingers.
 */
using System;

using UnityEngine;

[Serializable]
public enum ControlState
{
    WaitingForFirstTouch,
    WaitingForSecondTouch,
    MovingCharacter,
    WaitingForMovement,
    ZoomingCamera,
    RotatingCamera,
    WaitingForNoFingers
}
