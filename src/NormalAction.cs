using UnityEngine;

/// <summary>
///  manage the walking action
/// </summary>
public abstract class NormalAction :MonoBehaviour , IPool
{
	public float walkSpeed = 0.2f;
	public LifeBody zombie; //  zombie state
	
	private float walkInterval = 0.05f;
	
	public Vector3 deltaVector = Vector3.zero;
	
	protected int  isFormRight = 1 ; // 1 : walks right (born on the left) , -1 : walks left (born on the right)
	protected int  isFromUp = 1 ; // 1 : form inUP walk , -1 : form inDown walk
	public bool canDoOneStep ;
	
	
	float orgWalkSpeed ;
	public float verticalSpeed;
	
	
	Vector3 orgLocalScale ;
	
	
	/// <summary>
	/// Shared by all walkers, so SetBounds must run before any ChooseBornPointWithSpeed.
	/// </summary>
	private static float upperY;
	private static float lowerY;
    
	
	public float shootPosX;
	
	public static float rightX = 1.8f;
	
	public static void SetBounds(float uppery , float lowery , float rightx){
		upperY = uppery;
		lowerY = lowery;
		rightX = rightx;
	}
	/// <summary>
	///  开始并持续walking  with ani
	/// </summary>
	public virtual void  DoNormalAction()
	{
		zombie.PlayAni(AniType.WalkAni);
	}
	
	/// <summary>
	///  初始化僵尸的位置 ,  通过角色类型和speed来初始化
	/// </summary>
	/// <param name="sp">Speed.</param>
	private void InitWithSpeed(float sp)
	{
		walkSpeed = sp;
		// Vertical speed is a third of walk speed, e.g. a walk speed of 0.6 gives 0.2.
		verticalSpeed = walkSpeed/3;
		orgWalkSpeed = walkSpeed;
		zombie = GetComponent<LifeBody>();
	}
	
	/// <summary>
	///  通过设置speed角色初始化
	/// </summary>
	public void SetZombieType (ZombieType zt)
	{
	}
	
	/// <summary>
	///  Chooses the born point.
	///  p(4/9): left, otherwise right, at rightX (default 1.8f)
	///  random y between the upper and lower lines
	/// </summary>
	public virtual void ChooseBornPointWithSpeed(float speed , bool specifyPos = false , float x = 0 , float y = 0 )
	{
		InitWithSpeed(speed);
		int roll = Random.Range(1,10);
		// The spawn side is the opposite of the walk direction. Spawning at -rightX gives
		// isFormRight = 1, so the enemy walks right.
		float rightOrLeft = roll < 5 ? - 1f : 1f;	
		isFormRight = (int)rightOrLeft * -1; // would walk into reverse direction
		float randomY = Random.Range(upperY,lowerY); 
		
		if(specifyPos){
			randomY = y;
		}
		
		// z is half of y, so lower enemies sit nearer the camera. For example, y = -1 gives z =
		// -0.5.
		Vector3 pointVector = new Vector3( rightX * rightOrLeft , randomY,randomY/2f);

		if(specifyPos){
			pointVector.x = x;
		}
		
		transform.position = pointVector;
		
		// Flips the sprite so it faces its walk direction.
		if(isFormRight == 1)
		{
			RevertX();
		}	
		
		// Enemies spawned below y = 0 drift downward on oblique walks, the others upward.
		if(pointVector.y < 0){
			isFromUp = -1;
		}else{
			isFromUp = 1;
		}
	}

	
	public void SetWalkSpeedAndInterval(float pWalkSpeed = 2 , float pWalkInterval = 0.5f)
	{
		walkSpeed = pWalkSpeed;
		walkInterval = pWalkInterval;
		
		// The new speed becomes the base that RecoverSpeed returns to.
		orgWalkSpeed = walkSpeed;
	}
	
	
	public void SpeedUp(float v)
	{
		walkSpeed *= v;
		
		RecaculateDeltaVector();
	}
	
	public void RecoverSpeed()
	{
		walkSpeed = orgWalkSpeed;
		
		RecaculateDeltaVector();
	}
	
	/// <summary>
	/// Keeps the current sign and rescales only one axis. x wins if it is nonzero. For example, a
	/// walk speed of 0.2 gives ±0.004 per tick.
	/// </summary>
	public void RecaculateDeltaVector()
	{
		 //update deltavector
		if(deltaVector.x != 0){
			deltaVector.x = walkSpeed * 0.02f * Mathf.Sign(deltaVector.x);
		}else if(deltaVector.y !=  0){
			deltaVector.y = walkSpeed * 0.02f * Mathf.Sign(deltaVector.y);
		}
	}
	
	public void ChangeDeltaVectorFormStep(){
		
	}
	
	/// <summary>
	///  walk into a line
	/// </summary>
	public void WalkAction(WalkType pWalkType)
	{
		switch(pWalkType){
		case WalkType.StraightLine :
			// The step per tick is walkSpeed × 0.02, with the sign taken from the spawn side.
			deltaVector = new Vector3(walkSpeed * 0.02f * isFormRight , 0 , 0);
			BeginWalkWithAni(true);
			break;
		case WalkType.ObliqueLine :
			deltaVector = new Vector3(walkSpeed * 0.02f * isFormRight , verticalSpeed * 0.02f * isFromUp , 0);
			BeginWalkWithAni(true);
			break;
		case WalkType.FoldLine :
			// Moves only vertically. No walk animation is started here.
			deltaVector = new Vector3(0, walkSpeed * 0.02f, 0);
			BeginFoldLineWalk();
			break;
		default:
			Debug.LogError("unrecogonized walktype,check it.");
			break;
		}
		
	}
	
	public void BeginWalkWithAni(bool withAni = true)
	{
		// Each call adds another repeating invoke. PauseWalk cancels it.
		InvokeRepeating("SimpleWalk" , 0.3f , walkInterval);
		
		if(withAni){
			zombie.PlayAni(AniType.WalkAni);
		}
	}
	
	public void BeginFoldLineWalk()
	{
		InvokeRepeating("SimpleWalk" , 0.3f , walkInterval);
	}
	/// <summary>
	/// walk a step , repeat this operation for a long walk
	/// </summary>
	private void SimpleWalk()
	{
		
		if(canDoOneStep){
			// z follows y so depth ordering tracks vertical movement.
			deltaVector.z = deltaVector.y; // change zdeep when translate in y
			transform.Translate(deltaVector);
		}
	}
	
	public virtual void PauseWalk()
	{
		CancelInvoke("SimpleWalk");
	}
	
	public virtual void WalkOneStep()
	{
		canDoOneStep = true;
		
	}
	
	public virtual void PauseOneStep()
	{
		canDoOneStep = false;
	}
	
	void DeadAction()
	{
		Object.Destroy(gameObject);
	}
	
	public virtual void ChangeWalkDirection()
	{
		// An int Random.Range excludes its max, so the horizontal roll gives -1 or 0 and a 0 is then
		// turned into 1; the vertical roll gives -1, 0 or 1.
		int iDirHorizon = Random.Range(-1, 1);
		int iDirVerticle = Random.Range(-1, 2);
		
		Vector3 tmp = deltaVector;
		
		if (iDirHorizon == 0)
			iDirHorizon = 1;
			
		if (iDirHorizon == -1)
			RevertX();		

		tmp.x *= iDirHorizon;
		tmp.y *= iDirVerticle;
		
		
		// Gives a vertical component to an enemy that was walking straight.
		if(iDirVerticle != 0 && deltaVector.y == 0)
		{
			tmp.y = verticalSpeed * 0.02f * iDirVerticle;
		}
		
		
		// Guarantees some horizontal motion, e.g. after a fold-line walk.
		if( tmp.x == 0)
			tmp.x = walkSpeed * 0.02f;
		
		deltaVector = tmp;
		
		BeginWalkWithAni(true);
		
	}
	
	
	public void RevertWalkDirection()
	{
		deltaVector.x *= -1;
		
		RevertX();
	}
	
	public virtual void RestartWalk()
	{
		BeginWalkWithAni(true);
	}
	
	
	/// <summary>
	/// Returns true only when the enemy is more than 0.2 from shootPosX and faces toward it. Inside
	/// that band it always returns false.
	/// </summary>
	public bool CanShoot()
	{
		bool canShoot = false;
		float currentX = transform.position.x;
		float allowError = 0.2f;
		if(currentX + allowError < shootPosX){
			if(transform.localScale.x < 0){
				canShoot = true;
			}else{
				canShoot = false;
			}
		}else if(currentX > shootPosX + allowError){
			if(transform.localScale.x > 0){
				canShoot = true;
			}else{
				canShoot = false;
			}
		}		
		

		return canShoot;
	}
	
	private void RevertX()
	{
		Vector3 tmpScale = transform.localScale;
		
		tmpScale.x *= -1;
		
		transform.localScale = tmpScale;
	}
	
	public virtual void DisActive()
	{
		// Cancels every invoke on this component and restores the base speed before pooling.
		CancelInvoke();
		RecoverSpeed();
	}
	public void ReActive()
	{
	}
}
