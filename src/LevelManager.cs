// One level's data, as LevelController.levels holds it; Instance.currentLevel is the level being
// played, and Instance lives across scene loads.
[System.Serializable]
public class LevelManager {

	public static LevelManager Instance = new LevelManager();

	public LevelManager currentLevel;

	public int LevelNumber;
	public float TimeInSeconds;
	public HorsePaths path;
}
