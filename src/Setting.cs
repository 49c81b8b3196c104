using UnityEngine;

/// <summary>
/// 设置
/// </summary>
public static class Setting {

	/**
	 * 是否开启声音, 默认开启.
	 */
	public static bool isSoundEnable() {
		return PlayerPrefs.GetInt("soundEnable", 1) == 1;
	}
}
