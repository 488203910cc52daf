/*
 * After BeginRotate, turns the object each frame about its local z, in the negative direction, at
 * speedRotate degrees per second.
 */
using UnityEngine;

public class bananaRotate : MonoBehaviour
{
		public float speedRotate;
		public bool isRotate;

		public void BeginRotate ()
		{
				isRotate = true;
		}

		void Update ()
		{
				if (isRotate) {
						transform.Rotate (-Vector3.forward * speedRotate * Time.deltaTime, Space.Self);
				}
		}
}
