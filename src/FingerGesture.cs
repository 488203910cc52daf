/*
 * Turns presses on the play area into aiming and shots for player one. A press or drag on a
 * singleClick collider turns the battery toward the hit point. A release on any collider not on
 * layer 8 turns the battery and fires at that point.
 */
using UnityEngine;

public class FingerGesture : MonoBehaviour {

    public BatteryAction MAction;

    public LayerMask mask = 10;

    void OnPress(bool isPressed)
    {
        Debug.Log(isPressed);
        
        if (!isPressed)
        {
			if(UICamera.lastHit.collider != null && UICamera.lastHit.collider.gameObject.layer != 8)
			{
				Vector3 sendPoint = UICamera.lastHit.point;
				
				MAction.RotationBattery(sendPoint, true);
				
				MAction.SendBullet(sendPoint);
			}

        }
        else if (UICamera.lastHit.collider != null &&
                UICamera.lastHit.collider.tag == "singleClick" && UICamera.lastHit.collider.gameObject.layer != 8)
        {

            MAction.RotationBattery(UICamera.lastHit.point, true);
        }
    }

    void OnDrag()
    {
       
        if (UICamera.lastHit.collider != null &&
                UICamera.lastHit.collider.tag == "singleClick")
        {
            MAction.RotationBattery(UICamera.lastHit.point, true);
        }
    }

}
