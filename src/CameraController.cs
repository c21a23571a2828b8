/*
 * Turns this object about its vertical axis from horizontal mouse movement reported by
 * InputManager.MouseMoved, subscribing in Start and unsubscribing in OnDestroy.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
    [SerializeField][Range(0.0f, 1.0f)]
    private float _lerpRate;

    private float _xRotation;
    private float _yRotation;

    private void Rotate(float xMovement, float yMovement) {
        _xRotation += xMovement;
    }

    private void Start() {
        InputManager.MouseMoved += Rotate;
    }

    private void Update() {
        // Each frame the accumulated amount halves at a rate of 0.5, so 8 degrees turns the object
        // 4, then 2, then 1.
        _xRotation = Mathf.Lerp(_xRotation, 0, _lerpRate);
        _yRotation = Mathf.Lerp(_yRotation, 0, _lerpRate);
        transform.eulerAngles += new Vector3(0, _xRotation, 0);
    }

    private void OnDestroy() {
        InputManager.MouseMoved -= Rotate;
    }
}
