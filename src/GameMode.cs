/*
 * Names the three game modes: single, cooperation and compete.
 */
using UnityEngine;

public enum GameMode 
{
    SingleMode,
    CooperationMode,
    CompeteMode
}
