/*
 * Moves a CharacterController sideways from shared static input, applying jumps and gravity each
 * frame.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour 
{
	public static  float  horizontal;
	public static bool  jump;
	
	public float speed = 1.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	void Update()
	{
		CharacterController controller = GetComponent<CharacterController>();
		// Horizontal input and jump are read only while grounded. In the air the last velocity is
		// kept and only gravity changes it, so a jump set mid-air waits until landing.
		if (controller.isGrounded) 
		{
			// We are grounded, so recalculate
			// move direction directly from axes
			moveDirection = new Vector3(horizontal, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (jump) {
				moveDirection.y = jumpSpeed;
				jump = false;
			}
		}
		// Apply gravity
		moveDirection.y -= gravity * Time.deltaTime;
		
		// Move the controller
		controller.Move(moveDirection * Time.deltaTime);
	}
}
