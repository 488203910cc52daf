/*
 * Defines an empty MonoBehaviour with an explicit parameterless constructor.
 */
using UnityEngine;

public class BuyState : MonoBehaviour {
	public BuyState(){}
}
