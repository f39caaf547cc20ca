/*
 * Reads the horizontal and vertical axes and the Jump button each frame and passes them to the
 * CharacterMotor found in Awake, as a direction in world space and a jump flag.
 */
using UnityEngine;

[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
[System.Serializable]
public class FPSInputController : MonoBehaviour {
	CharacterMotor motor;
	
	public void Awake() {
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
	}
	
	public void Update() {
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical"));
		
		if (directionVector != Vector3.zero) {
			float directionLength = directionVector.magnitude;
			directionVector /= directionLength;
			
			directionLength = Mathf.Min(1f, directionLength);
			
			// Squaring the clamped length makes small axis values slower and finer, so an input of
			// 0.5 becomes 0.25.
			directionLength *= directionLength;
			
			directionVector *= directionLength;
		}
		motor.inputMoveDirection = transform.rotation * directionVector;
		
		motor.inputJump = Input.GetButton("Jump");
	}
}
