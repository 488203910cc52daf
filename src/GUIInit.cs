/*
 * Fills the achievement list once on start. With no records it only shows the empty label.
 * Otherwise it clones the template item once per record, fills its four labels and has the grid
 * lay them out.
 */
using UnityEngine;

public class GUIInit : MonoBehaviour
{
		public GameObject achievementItem;
		public GameObject noAchivevmentLabel;
		public Achievement achievement;
		private void Start ()
		{
				InitAchivementUI ();
		}

		private void InitAchivementUI ()
		{
				achievement.Init ();
				bool have = achievement.HaveAchievement ();
				noAchivevmentLabel.SetActive (!have);
				if (!have)
						return;
				// one copy of the item per record, beside it in its grid
				Transform grid = achievementItem.transform.parent;
				foreach (AchievementItems ai in achievement.achievementItems) {
						// The template itself stays in the grid; each clone is activated
						// explicitly.
						GameObject go = Instantiate (achievementItem, Vector3.zero, achievementItem.transform.rotation) as GameObject;
						go.name = ai.achName;
						go.transform.parent = grid;
						go.transform.localPosition = Vector3.zero;
						go.SetActive (true);
						go.transform.Find ("Name").GetComponent<UILabel> ().text = ai.achName;
						go.transform.Find ("Des").GetComponent<UILabel> ().text = ai.achDes;
						go.transform.Find ("Reward").GetComponent<UILabel> ().text = ai.achReward;
						// Finished achievements show an empty stage text.
						go.transform.Find ("Stage").GetComponent<UILabel> ().text = ai.isDone ? "" : ai.achStage;
				}
				// Runs after every clone is parented, so the grid places them all in one pass.
				grid.GetComponent<UIGrid> ().Reposition ();
		}
}
