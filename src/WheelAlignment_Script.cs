/*
 * Places and spins a visual wheel each frame to match its WheelCollider, and spawns SlipPrefab at
 * the contact point whenever sideways slip exceeds 2.
 */
using UnityEngine;

public class WheelAlignment_Script : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	private float RotationValue = 0.0f;
	
	
	void Update ()
	{
		RaycastHit Hit = new RaycastHit();
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// Casts down from the collider centre as far as suspension plus radius; on a hit the wheel
		// sits one radius above the ground, otherwise it hangs at full suspension travel.
		if (Physics.Raycast(ColliderCenterPoint,-CorrespondingCollider.transform.up,out Hit,CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			transform.position = Hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue,CorrespondingCollider.steerAngle,0.0f);
		// rpm times 6 turns revolutions per minute into degrees per second (360 / 60).
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		WheelHit CorrespondingGroundHit;
		CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
		if((Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2.0f) && (SlipPrefab))
		{
			Instantiate(SlipPrefab,CorrespondingGroundHit.point,Quaternion.identity);
		}
	}
}
