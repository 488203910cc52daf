/*
 * Names the animation stages an animal can be in: idle or two attack stages.
 */
using UnityEngine;
public enum AnimalAniType 
{
    idle,
    attackStage1,
    attackStage2
}
