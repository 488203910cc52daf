using UnityEngine;

/// <summary>
/// Holds achievement UI references.
/// </summary>
public class GUIInit : MonoBehaviour
{
		public GameObject achievementItem;
		public GameObject noAchivevmentLabel;
		private void Start ()
		{
		}

		private void InitAchivementUI ()
		{
				

		}
}
