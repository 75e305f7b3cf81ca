using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[System.Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	public virtual void  LateUpdate (){

		// The target is replaced every frame by the object tagged "Pivot", so an inspector value
		// never lasts. With no such object the camera is left where it is.
		GameObject pivot = GameObject.FindWithTag("Pivot");
		target = pivot != null ? pivot.transform : null;
		
		// Early out if we don't have a target
		if (target == null)		
			return;

		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		// Easing factor is damping times deltaTime. At 3 and 60 fps that is about 0.05, so roughly
		// 5% of the remaining gap closes each frame.
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Yaw-only rotation keeps this offset horizontal. The y value is then replaced by the
		// eased height.
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		transform.position = new Vector3( transform.position.x,  currentHeight,  transform.position.z );
		
		// Always look at the target
		transform.LookAt (target);
	}

}
