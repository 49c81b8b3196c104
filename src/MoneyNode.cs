/*
 * Shows the player's coins: Start writes UserData.current.coin into coinLabel, and refresh calls
 * changeNumberTo on the last awakened node's label with the current coins and 0.5. A destroyed
 * node compares equal to null under Unity's ==, so refresh does nothing then.
 */
using UnityEngine;

/// <summary>
/// 金币显示
/// </summary>
public class MoneyNode : MonoBehaviour {

	private static MoneyNode current;

	public UILabel coinLabel;               // 金币数量

	#region MonoBehaviour.
	protected void Awake() {
		current = this;
	}

	void Start () {
		coinLabel.text = UserData.current.coin.ToString();
	}
	#endregion

	/**
	 * 刷新金币数量, 数字滚动到当前金币.
	 */
	public static void refresh() {
		if (null == current) {
			return;
		}
		current.coinLabel.changeNumberTo(UserData.current.coin, 0.5f);
	}
}
