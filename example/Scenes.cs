// Unity's part: the objects that the level-select and gameplay scenes hold, with the names, tags and
// values that the editor would give them.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

/// <summary>
/// Neither method loads a scene or runs Awake and Start, so callers pair them with
/// SceneManager.LoadScene before and Engine.Begin after.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Every object comes through here, and the GameObject constructor registers it with
	/// Engine.Objects, so GameObject.Find can reach it while it is active.
	/// </summary>
	static GameObject Make(string name, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Names are numbered from 1: Many("Lock", 9, true) gives Lock1 to Lock9.
	/// </summary>
	static GameObject[] Many(string name, int count, bool active) {
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Make(name + (i + 1), active);
		return list;
	}

	/// <summary>
	/// The AudioSource lets a test read isPlaying after the sound is played.
	/// </summary>
	static GameObject WithSound(string name) {
		GameObject o = Make(name);
		o.AddComponent<AudioSource>();
		return o;
	}

	// Scene 1.
	public static LevelController LevelSelect() {
		LevelController select = Make("LevelManager").AddComponent<LevelController>();
		select.Locks = Many("Lock", 9, true);
		select.Loading = Make("Loading", false);
		select.OnButtonClick = WithSound("OnButtonClick");
		// LevelNumber is left at 0 for every entry.
		select.levels = new LevelManager[10];
		for (int i = 0; i < 10; i++)
			select.levels[i] = new LevelManager { TimeInSeconds = 180 - 10 * i, path = (HorsePaths)i };
		return select;
	}

	// Scene 2.
	public static CustomController Gameplay() {
		CustomController game = Make("GameController").AddComponent<CustomController>();
		game.Paths = Many("Path", 5, false);
		game.Targets = Many("Target", 5, true);
		game.Player = Make("Player");
		game.PointerArrow = Make("PointerArrow");
		game.PointerArrow.AddComponent<AbstractTargetFollower>();
		game.DefeatDialogue = Make("DefeatDialogue", false);
		game.pauseDialog = Make("PauseDialog", false);
		game.ButtonSound = WithSound("ButtonSound");
		game.timeText = Make("TimeText").AddComponent<Text>();

		GameObject look = Make("LookCamera");
		look.AddComponent<InputManager>();
		// _lerpRate is a non-public instance field, so it is set by reflection; if the field were
		// renamed, GetField would return null and the call would throw NullReferenceException.
		typeof(CameraController).GetField("_lerpRate", BindingFlags.NonPublic | BindingFlags.Instance)
			.SetValue(look.AddComponent<CameraController>(), 0.2f);

		GameObject excavator = Make("Excavator");
		excavator.AddComponent<RCCCarControllerV2>();
		GameObject truck = Make("Truck", true, "Truck");
		// The truck's vehicle controller starts disabled while the excavator's stays enabled.
		truck.AddComponent<RCCCarControllerV2>().enabled = false;
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		truck.AddComponent<TruckScript>().WinDialogue = Make("WinDialogue", false);

		JawScript jaw = Make("Bucket").AddComponent<JawScript>();
		jaw.SandInBucket = Make("SandInBucket", false);
		jaw.SandInTruck = Make("SandInTruck", false);
		jaw.Excavator = excavator;
		jaw.Truck = truck;
		// TruckCamera starts inactive, so GameObject.Find returns null for it until something
		// activates it.
		jaw.Cam = Make("TruckCamera", false);
		jaw.Cam.AddComponent<SmoothFollow>();
		jaw.SecondaryCam = Make("SecondaryCamera");
		jaw.TruckArrow = Make("TruckArrow", false);
		jaw.ExcavatorArrow = Make("ExcavatorArrow");
		jaw.DisableOnHydraulic = Make("HydraulicOff", false);
		jaw.EnableOnHydraulic = Make("HydraulicOn");
		jaw.HydraulicButton = Make("HydraulicButton");

		Make("Ad Controller").AddComponent<GoogleMobileAdsDemoScript>();
		// Beach and Finish carry a tag of the same name and a Collider, which callers pass to
		// OnTriggerEnter.
		Make("Beach", true, "Beach").AddComponent<Collider>();
		Make("Finish", true, "Finish").AddComponent<Collider>();
		return game;
	}
}
