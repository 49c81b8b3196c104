/*
 * Loads a scene by name in place of the current ones, or unloads a named scene.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// 场景切换
/// </summary>
public static class Director {

	public static void replaceScene(string sceneName) {
		SceneManager.LoadScene(sceneName);
	}

	public static void popScene(string sceneName) {
		SceneManager.UnloadScene(sceneName);
	}
}
