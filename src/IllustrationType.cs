/*
 * Names the illustration categories: zombie, card and animal.
 */
using UnityEngine;
public enum IllustrationType
{
    zombie,
    card,
    animal,
}
