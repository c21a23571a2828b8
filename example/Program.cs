// The game's start: plays Unity's part through one level, printing what the game shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The level number comes from the first command-line argument, else 1; int.Parse throws on an
// argument that is not a whole number.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
// Each simulated frame lasts 1/60 second, so the 60 frames below make one second of game time.
const float frame = 1 / 60f;

// Loading build index 1 destroys every object not kept by DontDestroyOnLoad and sets the active
// scene before the level-select objects are built.
SceneManager.LoadScene(1);
LevelController select = Scenes.LevelSelect();
// Begin runs Awake and then Start on objects not started yet, so it must follow the scene's
// construction.
Engine.Begin();
Console.WriteLine("Level select: " + PlayerPrefs.GetInt("OpenLevels") + " level(s) open");

select.GamePlay(level);
// The scene name printed here is the one the last LoadScene made active.
Console.WriteLine("Level " + level + " pressed: scene " + SceneManager.GetActiveScene().name);

// The gameplay objects are built only now, after GamePlay has made scene 2 active.
CustomController game = Enter();

for (int i = 0; i < 60; i++) Engine.Frame(frame);
Console.WriteLine("Timer: " + game.timeText.text);

Transform look = GameObject.Find("LookCamera").transform;
// Frame clears the axes at its end, so this mouse movement reaches only the first of the next 30
// frames.
Input.axes["Mouse X"] = 2;
for (int i = 0; i < 30; i++) Engine.Frame(frame);
Console.WriteLine("Mouse moved: camera yaw " + look.eulerAngles.y);

GameObject bucket = GameObject.Find("Bucket"), truck = GameObject.Find("Truck");
// SendMessage calls OnTriggerEnter on each component of the bucket that has one, with the beach's
// collider as its argument.
bucket.SendMessage("OnTriggerEnter", GameObject.Find("Beach").GetComponent<Collider>());
bucket.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
Engine.Frame(frame);
Console.WriteLine("Sand dumped: truck drives " + truck.GetComponent<RCCCarControllerV2>().enabled
	+ ", excavator drives " + GameObject.Find("Excavator").GetComponent<RCCCarControllerV2>().enabled
	+ ", camera follows " + GameObject.Find("TruckCamera").GetComponent<SmoothFollow>().target.gameObject.name);

truck.SendMessage("OnTriggerEnter", GameObject.Find("Finish").GetComponent<Collider>());
Console.WriteLine("Finish reached: win shown " + truck.GetComponent<TruckScript>().WinDialogue.activeSelf
	+ ", " + PlayerPrefs.GetInt("OpenLevels") + " level(s) open");

game.Next();
// The returned controller is not kept; Enter is called again because loading the scene destroyed
// the gameplay objects.
Enter();

// Scene 2 is loaded: build it, run Awake and Start, and show where the level begins.
CustomController Enter() {
	// Scenes.Gameplay only adds objects; Enter relies on the caller having made scene 2 active.
	CustomController entered = Scenes.Gameplay();
	Engine.Begin();
	Console.WriteLine("Level " + LevelManager.Instance.currentLevel.LevelNumber + ": player at " + entered.Player.transform.position
		+ " facing " + entered.Player.transform.eulerAngles.y + ", arrow points at "
		+ entered.PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().Target.gameObject.name);
	return entered;
}
