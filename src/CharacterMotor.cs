/*
 * Moves the CharacterController each frame by inputMoveDirection times walkSpeed and pulls it down
 * by gravity; while grounded, inputJump starts a jump at jumpSpeed. FPSInputController sets both
 * inputs.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class CharacterMotor : MonoBehaviour {
	public Vector3 inputMoveDirection = Vector3.zero;
	public bool inputJump = false;
	public float walkSpeed = 6f;
	public float gravity = 20f;
	public float jumpSpeed = 8f;
	float verticalSpeed;
	CharacterController controller;
	
	public void Awake() {
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public void Update() {
		if (controller.isGrounded) {
			verticalSpeed = inputJump ? jumpSpeed : 0f;
		}
		verticalSpeed -= gravity * Time.deltaTime;
		controller.Move((inputMoveDirection * walkSpeed + new Vector3(0f, verticalSpeed, 0f)) * Time.deltaTime);
	}
}
