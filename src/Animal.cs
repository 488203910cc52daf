/*
 * Base class for the player-side animals. Subclasses supply the texture setup for each level
 * (InitSmall, InitMid, InitBig), the attack (Throw) and the projectile release (FireBullet).
 * ShowSmall, ShowMid and ShowBig record the level and then call the matching hook. SendBullet
 * forwards to Throw and only afterwards stores the stage, which is read later by FireBullet,
 * called back through AniControlForAnimal.
 */
using UnityEngine;

public abstract class Animal : MonoBehaviour {

	public DataManage _dataManageScript;
	public UILabel MUiLabel;
	protected int LifeNum = 100;
	
	public AniControlForAnimal acf;
	protected Transform bullet;

	public Transform handPos;
	protected enum AnimalType
	{//不同动物的类型
		SquirrelObj,
		MonkeyObj,
		BearObj,
		LionObj,
	}
	protected enum AnimalLevel
	{//不同动物的等级
		Big,
		Mid,
		Small
	}
	public int attackStage;
	protected AnimalType MAnimalType;
	protected AnimalLevel AniLevel = AnimalLevel.Small;

	public SkinnedMeshRenderer skin;
	protected Material bodyMaterial;
	protected Material headMaterial;		//实现不同动物不同等级的方法

	public Texture2D head0img;
	public Texture2D head1img;
	public Texture2D body0img;
	public Texture2D body1img;
	protected bool hasInited;
	public animalAni AnimalAni;

	protected abstract void InitSmall();		//小变中
	protected abstract void InitMid();			//中变大
	protected abstract void InitBig();				//大变猩猩
	protected abstract void Throw(Transform bullet, int stage = 0);					//扔出子弹
	public abstract void FireBullet();
	void Start()
	{
		Init();
	}
	public virtual void Init() {
		if(!hasInited)
		{
			Init();
			hasInited = true;
		}
	}
	public void ShowSmall() {							//SmallShow
		Debug.Log("animal show small");
		AniLevel = AnimalLevel.Small;		
		InitSmall();
	}
	public void ShowMid() {							//MidShow	
		AniLevel = AnimalLevel.Mid;
		InitMid();
	}
	public void ShowBig() {							//BigShow
		
		AniLevel = AnimalLevel.Big;
		InitBig();
	}

	/// <summary>
	/// Clicking the animal asks the DataManage found above it in the hierarchy to change animal.
	/// The lookup is cached after the first success.
	/// </summary>
	void OnClick()
	{
		
		
		if(!_dataManageScript)
		{
			_dataManageScript = NGUITools.FindInParents<DataManage>(gameObject);
		}
		if(_dataManageScript)
		{
			_dataManageScript.ChangeAnimal();
		}
		
	}

	public void SendBullet(Transform bullet, int stage = 0) {			//发射不同等级子弹
		Throw(bullet, stage);
		// This is set after Throw returns, so during Throw the field still holds the previous
		// stage. FireBullet runs on a later frame and sees the new value.
		attackStage = stage;
	}
	public virtual void ChangeToSuperBanana() {
	}

	public virtual void ShowSuper()
	{
	}


}
