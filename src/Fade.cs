/*
 * Names two fade directions: In has the value 0 and Out has 1.
 */
using System;
using UnityEngine;


[Serializable]
public enum Fade
{
    In = 0,
    Out = 1,
}
