/*
 * Weapon shop scene controller: Awake wires the back button, which pops the weapon shop scene
 * through Director. gunPanel is only held as a reference.
 */
using UnityEngine;

public class WeaponShopSceneController : MonoBehaviour {

	#region MonoBehaviour
	protected void Awake() {
        UIEventListener.Get(backBtn).onClick = didPressBackBtn;
    }	

	void Start () {

	}

	void Update () {
	}
	#endregion

	private void didPressBackBtn(GameObject btn)
	{
        Director.popScene(SceneName.weaponShop);
	}

	public GameObject backBtn;
	public GunListPanel gunPanel;
}
