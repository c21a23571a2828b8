/*
 * Runs one timed level. Awake reads the current level from LevelManager.Instance, places Player at
 * a start pose chosen by its path, enables the matching path object and aims PointerArrow at the
 * matching target. Update counts the level's time down on screen, and at zero it freezes the game
 * and shows DefeatDialogue. The public button handlers play a click, restore Time.timeScale and
 * load scenes by build index. Next moves on to the following entry of LevelController.levels.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;


public class CustomController : MonoBehaviour {

	/// <summary>
	/// Paths and Targets are indexed in parallel, and Awake reads entries 0 to 4 of each.
	/// </summary>
	public GameObject[] Paths;
    public GameObject[] Targets;
    public GameObject Player;
    public GameObject DefeatDialogue;
    public GameObject ButtonSound; 
    public GameObject pauseDialog;

    bool isTotalScore = true;
	bool stopTimer = false;
	/// <summary>
	/// Seconds left in the level. Update decreases it, and Timer turns it into the on-screen text.
	/// </summary>
	float timer;
	float tempTimer;

	bool isLost = false;

	public Text timeText;
    
    private int min;
	private int sec;
	private int score;
	/// <summary>
	/// Taken in Start, before Next overwrites the current level's LevelNumber.
	/// </summary>
	int levelNum;

	string minsString;
	string secString;
    [Space(20f)]
    private int ScoreCounter = 0;
	private int RemainingTime;
	int timeforStars;

    public GameObject PointerArrow;

	private int n1;
	private int n2;

	private void Awake()
	{
		// Awake runs before Start and Update, so the countdown holds the level's full time from
		// the first frame.
		timer = LevelManager.Instance.currentLevel.TimeInSeconds;

		tempTimer = timer;


        // Each branch sets a start position, a yaw, the active path and the arrow's target. path6
        // to path10 reuse the layouts of path1 to path5.
        if (LevelManager.Instance.currentLevel.path == HorsePaths.path1)
        {
            Player.transform.position = new Vector3(153f, 21.2f, 190);
            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Paths[0].SetActive(true);
           PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[0].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path2)
        {
            Player.transform.position = new Vector3(403f, 21.2f, 382);
            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Paths[1].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[1].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path3)
        {
            Player.transform.position = new Vector3(-62, 21.2f, 182);
            Player.transform.rotation = Quaternion.Euler(0, 90 , 0);
            Paths[2].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[2].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path4)
        {
            Player.transform.position = new Vector3(159, 21.2f, 30);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[3].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[3].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path5)
        {
            Player.transform.position = new Vector3(-223, 21.2f, 30);
            Player.transform.rotation = Quaternion.Euler(0, 180, 0);
            Paths[4].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[4].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path6)
        {
            Player.transform.position = new Vector3(153f, 21.2f, 190);
            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Paths[0].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[0].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path7)
        {
            Player.transform.position = new Vector3(403f, 21.2f, 382);
            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            Paths[1].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[1].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path8)
        {
            Player.transform.position = new Vector3(-62, 21.2f, 182);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[2].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[2].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path9)
        {
            Player.transform.position = new Vector3(159, 21.2f, 30);
            Player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Paths[3].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[3].transform);
        }

        if (LevelManager.Instance.currentLevel.path == HorsePaths.path10)
        {
            Player.transform.position = new Vector3(-223, 21.2f, 30);
            Player.transform.rotation = Quaternion.Euler(0, 180, 0);
            Paths[4].SetActive(true);
            PointerArrow.GetComponent<UnityStandardAssets.Cameras.AbstractTargetFollower>().SetTarget(Targets[4].transform);
        }

	}

    void Start () {

		levelNum = LevelManager.Instance.currentLevel.LevelNumber;

		// Time.timeScale is global and keeps its value across scene loads, so a pause or defeat in
		// the previous scene could otherwise leave this one frozen.
		Time.timeScale = 1;

	}

    public void paused()
    {
        ButtonSound.GetComponent<AudioSource>().Play();

        pauseDialog.SetActive(true);
        // Update still runs while paused, but Time.deltaTime is then zero, so the countdown holds.
        Time.timeScale = 0;
    }

    public void Resume()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        pauseDialog.SetActive(false);
    }

    public void Restart()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;

        // Reloads the active scene by name, which runs Awake again with the same current level.
        SceneManager.LoadScene(SceneManager.GetActiveScene ().name);
    }

    public void MainMenu()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Same as MainMenu but plays no click.
    /// </summary>
    public void Exit()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(0);
    }

    public void Next()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        Time.timeScale = 1;

        // levels is indexed from zero while level numbers count from one here: from level 3,
        // levels[3] is the fourth entry, which is then numbered 4 below. After the last level,
        // play goes round to the first.
        LevelManager[] levels = GameObject.Find("LevelManager").GetComponent<LevelController>().levels;
        LevelManager.Instance.currentLevel = levels[LevelManager.Instance.currentLevel.LevelNumber % levels.Length];
        // The number comes from levelNum, not from the entry just chosen. With five levels,
        // finishing level 5 picks levels[0] through 5 % 5 = 0 and numbers it 5 % 5 + 1 = 1. The
        // number is written onto that shared entry.
        LevelManager.Instance.currentLevel.LevelNumber = levelNum % levels.Length + 1;
       
        Debug.Log("Level Number : " + LevelManager.Instance.currentLevel.LevelNumber);
        // Build index 2, with the new current level set for its Awake to read.
        SceneManager.LoadScene(2);
    }
    public void SelectLevel()
    {
        ButtonSound.GetComponent<AudioSource>().Play();
        SceneManager.LoadScene(1);
    }

    // Update is called once per frame
    void Update () {

        if (!stopTimer)
        {
            // Scaled frame time is used, so the countdown stops whenever timeScale is zero.
            timer -= Time.deltaTime;
            Timer();
        }

    }
    

	void Timer()
	{
		if (timer > 0)
		{
			// The cast applies before the division. A timer of 125.7 gives 125 / 60 = 2 minutes
			// and (int)5.7 = 5 seconds, shown as "02 : 05".
			min = (int)timer / 60;
			sec = (int)(timer % 60);


			minsString = "" + min;
			secString = "" + sec;

			if (sec < 10) {
				secString = "0" + secString;
			}

			if(min < 10)
			{
				minsString = "0" + minsString;
			}


			timeText.text = minsString + " : " + secString;
		}
		else
		{

            // Once time is up, deltaTime becomes zero, so the timer stays at or below zero and
            // this branch runs again every frame.
            Time.timeScale = 0;

            DefeatDialogue.SetActive(true);
        
		}
	}
}
