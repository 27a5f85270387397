/*
 * Names the three coordinate axes, numbered 0, 1 and 2.
 */
using System;

using UnityEngine;

[Serializable]
public enum ConstraintAxis
{
    X = 0,
    Y = 1,
    Z = 2
}
