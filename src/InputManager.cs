using UnityEngine;

public class InputManager : MonoBehaviour {

	public delegate void MouseMoveHandler(float xMovement, float yMovement);

	// Raised each frame the mouse moved; CameraController turns by it.
	public static event MouseMoveHandler MouseMoved;

	void Update () {
		float x = Input.GetAxis("Mouse X");
		float y = Input.GetAxis("Mouse Y");
		if ((x != 0 || y != 0) && MouseMoved != null) {
			MouseMoved(x, y);
		}
	}
}
