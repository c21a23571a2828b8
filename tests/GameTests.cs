using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;
using Xunit;

// The engine stand-in keeps its state in statics: all tests stay in this one class, run one at a
// time, and each begins a new game.
public class GameTests {

	/// <summary>
	/// Clearing Objects also drops objects that DontDestroyOnLoad kept across scene loads in an
	/// earlier test.
	/// </summary>
	public GameTests() { Engine.Objects.Clear(); }

	static LevelController Select(int open) {
		PlayerPrefs.SetInt("OpenLevels", open);
		SceneManager.LoadScene(1);
		LevelController select = Scenes.LevelSelect();
		Engine.Begin();
		return select;
	}

	/// <summary>
	/// The level is entered through the level-select flow, so GamePlay must make scene 2 active
	/// before the gameplay objects are built and started.
	/// </summary>
	static CustomController Play(int level, int open = 1) {
		Select(open).GamePlay(level);
		CustomController game = Scenes.Gameplay();
		Engine.Begin();
		return game;
	}

	static int Scene() { return SceneManager.GetActiveScene().buildIndex; }

	static StringWriter Log() {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		return log;
	}

	/// <summary>
	/// The stored value is expected to be clamped into 1 to 9 open levels: 0 gives 1, 3 stays 3, 12
	/// gives 9.
	/// </summary>
	[Theory, InlineData(0, 1), InlineData(3, 3), InlineData(12, 9)]
	public void LevelSelectOpensUnlockedLevels(int stored, int open) {
		LevelController select = Select(stored);
		Assert.Equal(open, PlayerPrefs.GetInt("OpenLevels"));
		// With 3 open levels, i = 0 and 1 must be hidden and i = 2 to 8 shown.
		for (int i = 0; i < 9; i++) Assert.Equal(i >= open - 1, select.Locks[i].activeSelf);
		SceneManager.LoadScene(2);
		// Loading scene 2 destroys every object that was not kept, so this checks that the
		// level-select object survives.
		Assert.Same(select.gameObject, GameObject.Find("LevelManager"));
	}

	[Fact]
	public void BackLoadsThePreviousScene() {
		LevelController select = Select(1);
		// A frame without Escape must leave scene 1 active; Frame clears keysDown, so the added
		// Escape counts for one frame only.
		Engine.Frame(0.1f);
		Assert.Equal(1, Scene());
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame(0.1f);
		Assert.Equal(0, Scene());
		SceneManager.LoadScene(1);
		select.Back();
		Assert.Equal(0, Scene());
	}

	[Fact]
	public void StartingALevelLoadsGameplay() {
		LevelController select = Select(1);
		select.GamePlay(3);
		// Level numbers start at 1, so level 3 is levels[2].
		Assert.Same(select.levels[2], LevelManager.Instance.currentLevel);
		Assert.Equal(3, LevelManager.Instance.currentLevel.LevelNumber);
		Assert.True(select.OnButtonClick.GetComponent<AudioSource>().isPlaying);
		Assert.True(select.Loading.activeSelf);
		Assert.Equal(2, Scene());
	}

	/// <summary>
	/// Spawn x, z and yaw for each of the five routes; the player's height is 21.2 on every route.
	/// </summary>
	static readonly float[][] Spawns = {
		new[] { 153f, 190, 0 }, new[] { 403f, 382, 0 }, new[] { -62f, 182, 90 }, new[] { 159f, 30, 90 }, new[] { -223f, 30, 180 } };

	[Theory, InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5)]
	[InlineData(6), InlineData(7), InlineData(8), InlineData(9), InlineData(10)]
	public void EachLevelSetsUpItsRoute(int level) {
		// timeScale starts at 0, so the last check shows that entering the level set it back to 1.
		Time.timeScale = 0;
		CustomController game = Play(level);
		// Levels 6 to 10 reuse routes 1 to 5: level 7 gives (7 - 1) % 5 = 1, the spawn at (403,
		// 21.2, 382) facing 0.
		int route = (level - 1) % 5;
		Transform player = game.Player.transform;
		Assert.Equal(new Vector3(Spawns[route][0], 21.2f, Spawns[route][1]), player.position);
		Assert.Equal(Spawns[route][2], player.eulerAngles.y);
		for (int i = 0; i < 5; i++) Assert.Equal(i == route, game.Paths[i].activeSelf);
		Assert.Same(game.Targets[route].transform, game.PointerArrow.GetComponent<AbstractTargetFollower>().Target);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CountdownShowsTimeHaltsWhenPausedAndEndsInDefeat() {
		CustomController game = Play(3);
		// Level 3 has 180 - 20 = 160 seconds; one frame of 34.3 seconds leaves 125.7, shown as "02
		// : 05" with the fraction dropped.
		Engine.Frame(LevelManager.Instance.currentLevel.TimeInSeconds - 125.7f);
		Assert.Equal("02 : 05", game.timeText.text);
		game.paused();
		// While paused, a 10-second frame must leave the display unchanged, since timeScale 0
		// makes deltaTime 0.
		Engine.Frame(10);
		Assert.Equal("02 : 05", game.timeText.text);
		game.Resume();
		Assert.False(game.DefeatDialogue.activeSelf);
		// 126 seconds exceed the 125.7 left, so the countdown runs out within this frame.
		Engine.Frame(126);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.DefeatDialogue.activeSelf);
	}

	[Fact]
	public void PauseAndResume() {
		CustomController game = Play(1);
		game.paused();
		Assert.True(game.ButtonSound.GetComponent<AudioSource>().isPlaying);
		Assert.True(game.pauseDialog.activeSelf);
		Assert.Equal(0, Time.timeScale);
		game.Resume();
		Assert.False(game.pauseDialog.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LeaveOrReplay() {
		CustomController game = Play(1);
		AudioSource sound = game.ButtonSound.GetComponent<AudioSource>();
		game.Exit();
		Assert.Equal(0, Scene());
		Assert.False(sound.isPlaying);
		game.SelectLevel();
		Assert.Equal(1, Scene());
		Assert.True(sound.isPlaying);
		// An object made now, and not kept, must be gone after Restart, which shows that a scene
		// was reloaded.
		new GameObject("InScene");
		game.Restart();
		Assert.Equal(1, Scene());
		Assert.Null(GameObject.Find("InScene"));
		game.MainMenu();
		Assert.Equal(0, Scene());
	}

	/// <summary>
	/// Next after level 10 is expected to wrap around to level 1.
	/// </summary>
	[Theory, InlineData(3, 4), InlineData(10, 1)]
	public void NextPlaysTheFollowingLevel(int level, int next) {
		CustomController game = Play(level);
		StringWriter log = Log();
		game.Next();
		Assert.Same(GameObject.Find("LevelManager").GetComponent<LevelController>().levels[next - 1], LevelManager.Instance.currentLevel);
		Assert.Equal(next, LevelManager.Instance.currentLevel.LevelNumber);
		Assert.Contains("Level Number : " + next, log.ToString());
		Assert.Equal(2, Scene());
		// Reloading scene 2 destroys the gameplay objects, so a host must build them again.
		Assert.Null(GameObject.Find("GameController"));
	}

	[Fact]
	public void MouseTurnsTheCameraWithAFadingStep() {
		Play(1);
		Transform look = GameObject.Find("LookCamera").transform;
		// Frame 1 has no mouse movement, so yaw stays 0; frame 2 with Mouse X = 2 turns by 1.6;
		// frame 3 has no input but must turn by another 1.28, to 2.88.
		Engine.Frame(0.1f);
		Assert.Equal(0, look.eulerAngles.y);
		Input.axes["Mouse X"] = 2;
		Engine.Frame(0.1f);
		float first = look.eulerAngles.y;
		Engine.Frame(0.1f);
		Assert.Equal(2 * 0.8f, first, 4);
		Assert.Equal(first * 0.8f, look.eulerAngles.y - first, 4);
	}

	static JawScript Bucket() { return GameObject.Find("Bucket").GetComponent<JawScript>(); }

	/// <summary>
	/// Find returns null for an inactive object, so touching one makes GetComponent throw
	/// NullReferenceException.
	/// </summary>
	static void Touch(MonoBehaviour script, string name) {
		script.gameObject.SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
	}

	[Fact]
	public void DiggingHandsTheTruckOverOnce() {
		Play(1);
		JawScript jaw = Bucket();
		Touch(jaw, "Beach");
		Assert.True(jaw.SandInBucket.activeSelf);
		Touch(jaw, "Truck");
		Assert.True(jaw.SandInTruck.activeSelf);
		Engine.Frame(0.1f);
		Assert.False(jaw.Excavator.GetComponent<RCCCarControllerV2>().enabled);
		Assert.True(jaw.Truck.GetComponent<RCCCarControllerV2>().enabled);
		Assert.Equal(1, jaw.Truck.GetComponent<Rigidbody>().drag);
		Assert.Equal(6000, jaw.Truck.GetComponent<Rigidbody>().mass);
		SmoothFollow follow = jaw.Cam.GetComponent<SmoothFollow>();
		Assert.True(jaw.Cam.activeSelf);
		Assert.All(new[] { follow.target, follow.target1, follow.target2 }, t => Assert.Same(jaw.Truck.transform, t));
		Assert.True(jaw.TruckArrow.activeSelf);
		Assert.False(jaw.ExcavatorArrow.activeSelf);
		Assert.True(jaw.DisableOnHydraulic.activeSelf);
		Assert.False(jaw.EnableOnHydraulic.activeSelf || jaw.HydraulicButton.activeSelf);
		jaw.Excavator.GetComponent<RCCCarControllerV2>().enabled = true;
		// Re-enabling the excavator must survive another frame, so the handover runs once and not
		// every frame.
		Engine.Frame(0.1f);
		Assert.True(jaw.Excavator.GetComponent<RCCCarControllerV2>().enabled);
	}

	[Fact]
	public void AnEmptyBucketOnTheTruckDoesNothing() {
		Play(1);
		JawScript jaw = Bucket();
		// The bucket has not touched the beach, so it holds no sand to dump.
		Touch(jaw, "Truck");
		Engine.Frame(0.1f);
		Assert.False(jaw.SandInTruck.activeSelf);
		Assert.False(jaw.Truck.GetComponent<RCCCarControllerV2>().enabled);
	}

	/// <summary>
	/// Finishing the highest open level 3 opens 4, level 2 with 3 open leaves 3, and level 9 with 9
	/// open stays at the cap of 9.
	/// </summary>
	[Theory, InlineData(3, 3, 4), InlineData(3, 2, 3), InlineData(9, 9, 9)]
	public void ReachingTheFinishWins(int open, int level, int openAfter) {
		Play(level, open);
		TruckScript truck = GameObject.Find("Truck").GetComponent<TruckScript>();
		StringWriter log = Log();
		// Touching the beach first checks that only the Finish object brings the win.
		Touch(truck, "Beach");
		Assert.False(truck.WinDialogue.activeSelf);
		Touch(truck, "Finish");
		Assert.Contains("Interstitial", log.ToString());
		Assert.Equal(0, Time.timeScale);
		Assert.True(truck.WinDialogue.activeSelf);
		Assert.Equal(openAfter, PlayerPrefs.GetInt("OpenLevels"));
	}
}
