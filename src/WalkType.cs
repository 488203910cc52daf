/*
 * Names the walking paths: straight, oblique and folded lines.
 */
using UnityEngine;
public enum WalkType
{
    StraightLine,
    ObliqueLine,
    FoldLine
}
