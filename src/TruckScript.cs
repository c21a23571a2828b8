/*
 * On reaching a "Finish"-tagged trigger, shows an interstitial ad, pauses the game and shows the
 * win dialogue.
 */
using UnityEngine;

public class TruckScript : MonoBehaviour {

	public GameObject WinDialogue;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Finish") { 
			GameObject.Find("Ad Controller").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
			Time.timeScale = 0;
			WinDialogue.SetActive(true);

			// Unlocks the next level only when the highest open one is finished, up to 9:
			// OpenLevels 3 after level 3 becomes 4.
			if(PlayerPrefs.GetInt("OpenLevels") < 9 &&
			   PlayerPrefs.GetInt("OpenLevels") <= LevelManager.Instance.currentLevel.LevelNumber){
				PlayerPrefs.SetInt("OpenLevels" , PlayerPrefs.GetInt("OpenLevels") + 1);
			}
		}
		
	}
}
