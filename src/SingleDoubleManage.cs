/*
 * Switches the battle HUD between single and double control layouts and, unless told not to,
 * reports the change to GameLogic. ChangeSingle and ChangeDouble each set which HUD objects are
 * visible. When none is assigned, Init finds GameLogic through the object tagged "observer", so
 * that object must exist before Start.
 */
using UnityEngine;

public class SingleDoubleManage : MonoBehaviour {
	public GameObject SingleControl;
	public GameObject DoubleControl;
	// double parts
	public GameObject DoublePart1;
	public GameObject DoublePart2;
	public GameObject DoublePart3;
	public GameObject DoubleGoldSprite;
	public GameObject DoubleGoldPrice;
	public GameObject DoubleTime;

	public GameObject[] status;


	public GameLogic gl;

	public static Vector3 pointOne=Vector3.zero;
	public static Vector3 pointTwo=Vector3.zero;

	void Start () {
		Init();
	}
	void Init(){
		if(!gl){
			GameObject go=GameObject.FindGameObjectWithTag("observer");
			gl=go.GetComponent<GameLogic>();
		}
	}
	public void ChangeSingle(bool shouldNotifyGameLogic=true){
		SingleControl.SetActive(true);
		DoubleControl.SetActive(false);
		DoublePart1.SetActive(false);
		DoublePart2.SetActive(false);
		DoublePart3.SetActive(false);
		DoubleGoldSprite.SetActive(false);
		DoubleGoldPrice.SetActive(false);
		// Passing false changes only the HUD; otherwise ChangeBattleMode gets true here and false
		// in ChangeDouble.
		if(shouldNotifyGameLogic){
			gl.ChangeBattleMode(true);
		}
	}
	public void ChangeDouble(bool shouldNotifyGameLogic=true){
		SingleControl.SetActive(false);
		DoubleControl.SetActive(true);
		DoublePart1.SetActive(true);
		DoublePart2.SetActive(true);
		DoublePart3.SetActive(true);
		DoubleGoldPrice.SetActive(true);
		DoubleGoldSprite.SetActive(false);
		DoubleTime.SetActive(false);
		// Every entry in status is hidden on entering double mode; ChangeSingle leaves them as
		// they are.
		for(int i=0;i<status.Length;i++){
			status[i].SetActive(false);
		}
		if(shouldNotifyGameLogic){
		gl.ChangeBattleMode(false);
        }
    }
}
