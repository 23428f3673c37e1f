using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;


[Serializable]
public enum Fade
{
    /// <summary>
    /// Direction of a fade, with values pinned to 0 and 1.
    /// </summary>
    In = 0,
    Out = 1,
}
