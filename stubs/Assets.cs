// Stand-ins for the outside assets the scripts call: the vehicle controller (its driving physics are
// not rebuilt), the smooth-follow camera, the standard assets' target follower, and the ad plugin
// (no ad service here: it only logs the request).
using System;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { }

public class SmoothFollow : MonoBehaviour {
	public Transform target, target1, target2;
	public float distance = 10, height = 5, damping = 3;

	// Moves the camera smoothly to a point behind and above the target.
	void LateUpdate() {
		if (target == null) return;
		double yaw = target.eulerAngles.y * Math.PI / 180;
		Vector3 goal = target.position + new Vector3((float)-Math.Sin(yaw) * distance, height, (float)-Math.Cos(yaw) * distance);
		transform.position += (goal - transform.position) * Mathf.Lerp(0, 1, damping * Time.deltaTime);
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial() { Debug.Log("Interstitial requested (no ad service here)"); }
}

namespace UnityStandardAssets.Cameras {
	public class AbstractTargetFollower : MonoBehaviour {
		public Transform Target { get; private set; }
		public void SetTarget(Transform newTransform) { Target = newTransform; }
	}
}
