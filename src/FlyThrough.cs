/*
 * Turns and flies this object every frame from ControlFreak2 input: mouse axes add up into yaw and
 * pitch, and the movement axes push it along its current facing.
 */
using UnityEngine;

[System.Serializable]
public class FlyThrough : MonoBehaviour
{
	public float lookSpeed = 15f;
	public float moveSpeed = 15f;
	public float rotationX;
	public float rotationY;
	
	public virtual void Update()
	{
		rotationX += ControlFreak2.CF2Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += ControlFreak2.CF2Input.GetAxis("Mouse Y") * lookSpeed;
		// Pitch is held within ±90° so the view cannot roll over the top.
		rotationY = Mathf.Clamp(rotationY, -90f, 90f);
		// Yaw is set first and pitch then multiplied on, so pitch turns about the already-yawed
		// sideways axis.
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
		transform.position += transform.forward * moveSpeed * ControlFreak2.CF2Input.GetAxis("Vertical");
		transform.position += transform.right * moveSpeed * ControlFreak2.CF2Input.GetAxis("Horizontal");
	}
}
