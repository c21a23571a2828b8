// The routes a level can be played on; CustomController places the player by them.
public enum HorsePaths {
	path1, path2, path3, path4, path5, path6, path7, path8, path9, path10
}
