using UnityEngine;

/// <summary>
/// 应用入口, 挂在常驻节点上.
/// </summary>
public class AppDelegate : MonoBehaviour {

	/// <summary>
	/// 发行渠道
	/// </summary>
	public enum kPublisher {
		androidGooglePlay,
		iOSAppStore,
		androidTaptap,
	}

	public static AppDelegate current;

	public kPublisher publisher;            // 发行渠道, 由场景设置

	#region MonoBehaviour.
	protected void Awake() {
		current = this;

		// 读取玩家数据
		UserData.current = UserData.load();
	}
	#endregion

	public kPublisher getPublisher() {
		return publisher;
	}
}
