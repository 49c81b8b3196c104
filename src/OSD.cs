/*
 * Logs the hint and shows it as a UILabel on a new object named OSD, which is destroyed 2 s later;
 * each call makes its own label.
 */
using UnityEngine;

/// <summary>
/// 屏幕提示
/// </summary>
public static class OSD {

	/**
	 * 显示提示文字, 2秒后消失.
	 */
	public static void showHintOsd(string text) {
		Debug.Log("OSD=> " + text);

		GameObject go = new GameObject("OSD");
		UILabel label = go.AddComponent<UILabel>();
		label.text = text;
		Object.Destroy(go, 2f);
	}
}
