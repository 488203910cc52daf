/*
 * Drives one player's aiming handle. A press on the collider with this player's tag starts aiming.
 * Dragging moves the handle to the hit point, with y held in [-0.9, 0.9], and turns the battery
 * toward it. On release the handle first tries to collect the nearest dropCard within 0.25 units.
 * Only if no card is that close does it turn the battery and fire. Start must run first, because
 * it sets the tag and player flag from MPoint.
 */
using UnityEngine;

public class DragPoint : MonoBehaviour {

	public enum PointType
    {
		Player1,
		Player2
	}
	
	private bool isPress = false;
	private string _pointTag = string.Empty;

    public bool isPlayer1 = true;

	public PointType MPoint;

	public BatteryAction Battery;

	public UICamera MCamera;

	// Use this for initialization
	void Start()
    {
		switch(MPoint)
        {
			case PointType.Player1:
				isPlayer1 = true;
				_pointTag = "sendPoint1";
				break;
			case PointType.Player2:
				isPlayer1 = false;
				_pointTag = "sendPoint2";
				
				break;
		} 
	}

	void OnDrag()
    {
		if (UICamera.lastHit.collider!=null)
		{
			if (isPress)
			{
				Vector3 point =	UICamera.lastHit.point;
				Vector3 oldpoint = this.gameObject.transform.position;
				// Example: a hit at y = 1.3 puts the handle at y = 0.9; a hit at -0.4 is kept as
				// it is.
				if (point.y<-0.9f)
				    point.y  = -0.9f;
                else if (point.y > 0.9f)
                    point.y = 0.9f;
				this.transform.position = new Vector3(point.x,
				                                      point.y, oldpoint.z);
				Battery.RotationBattery(this.transform.position, isPlayer1);
			}
		}
	}
	
	void OnPress(bool isPressed)
	{
		//查询第一次点击的位置

		if (UICamera.lastHit.collider != null &&
		    UICamera.lastHit.collider.tag == _pointTag)
        {
			//如果进来
			if (isPressed)  //第一次进来
            {
				isPress = true;
				Battery.RotationBattery(this.transform.position, isPlayer1);
			}
			//如果点击结束
			else
            {
				// When a card is picked, isPress stays true and no shot is fired.
				if(!findCard())
				{
					isPress = false;
					Battery.RotationBattery(this.transform.position, isPlayer1);
					Battery.SendBullet(this.transform.position);
				}
			}
		}
	}

	bool findCard()
    {
		GameObject[] cardGos = GameObject.FindGameObjectsWithTag("dropCard");
		float min = Mathf.Infinity;
		GameObject goMin = null;
		foreach(GameObject go in cardGos)
        {
			float distance = Vector3.Distance(go.transform.position, this.transform.position);
			if ( distance < min)
            {
				goMin = go;
				min = distance;
			}
		}
		// With no dropCard objects, min stays Infinity, so goMin is only used once a card has been
		// found.
		if (min < 0.25f)
		{
			goMin.GetComponent<pickCard>().pick(goMin.gameObject, isPlayer1);
			return true;
		}
		return false;
	}
}
