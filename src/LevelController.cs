using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject[] Locks;
	public GameObject Loading;
	public LevelManager[] levels;
	public GameObject OnButtonClick;

	static LevelController kept;

	// Use this for initialization
	void Start () {
		// Only this visit's copy is kept: the one kept from an earlier visit goes.
		if (kept != null) Destroy (kept.gameObject);
		kept = this;
		DontDestroyOnLoad (gameObject);

		// GetInt returns 0 when the key was never saved, so a fresh install starts with level 1
		// open.
		if (PlayerPrefs.GetInt ("OpenLevels") == 0) {
			PlayerPrefs.SetInt("OpenLevels" , 1);
		}
		// Keeps the stored count at 9 or less.
		if (PlayerPrefs.GetInt ("OpenLevels") >= 10) { 
			PlayerPrefs.SetInt("OpenLevels" , 9);		
		}

		// Hides Locks[i-1] for each level below OpenLevels; with 3, Locks[0] and Locks[1] are
		// hidden.
		for (int i = 1; i < PlayerPrefs.GetInt ("OpenLevels"); i++) {
			Locks[i-1].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The first scene has none before it.
		if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevel > 0) {
			Application.LoadLevel(Application.loadedLevel - 1);
		}
	
	}

	public void GamePlay (int levelNum){
		   LevelManager.Instance.currentLevel = levels[levelNum - 1];
		   LevelManager.Instance.currentLevel.LevelNumber = levelNum;
		   OnButtonClick.GetComponent<AudioSource>().Play();
		   Loading.SetActive (true);
		   Application.LoadLevel (2);
	}

	public void Back() { 
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
