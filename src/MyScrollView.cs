/*
 * A horizontal list: Awake hooks the container's UICenterOnChild so each centering reaches
 * onCenterBegin, and reposition lays the active children out in a row.
 */
using UnityEngine;

/// <summary>
/// 横向列表, 选中(居中)的元素改变时回调.
/// </summary>
public class MyScrollView : MonoBehaviour {

	public delegate void OnCenterBegin(GameObject centeredObject);

	public Transform container;             // 元素的父节点(带UICenterOnChild)
	public float itemWidth = 300;           // 元素间距
	public OnCenterBegin onCenterBegin;     // 居中回调

	#region MonoBehaviour.
	protected void Awake() {
		UICenterOnChild center = container.GetComponent<UICenterOnChild>();
		if (center != null) {
			// This replaces any handler already set; without a UICenterOnChild, onCenterBegin
			// never fires.
			center.onCenter = didCenterOnChild;
		}
	}
	#endregion

	/**
	 * 重排, 激活的元素排成一行.
	 */
	public void reposition() {
		int i = 0;
		foreach (Transform child in container) {
			if (!child.gameObject.activeSelf) {
				continue;
			}
			// Inactive children take no slot: with itemWidth 300, three active children go to x =
			// 0, 300 and 600 in child order, even with an inactive one between them.
			child.localPosition = new Vector3(i * itemWidth, 0, 0);
			i++;
		}
	}

	private void didCenterOnChild(GameObject centeredObject) {
		if (onCenterBegin != null) {
			onCenterBegin(centeredObject);
		}
	}
}
