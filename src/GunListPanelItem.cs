/*
 * Holds one gun's GunInfo and applies purchases to it. Each method checks its limit, deducts coins
 * from UserData.current, raises the level or sets the unlock flag, then serializes UserData and
 * refreshes MoneyNode. The methods only change data; GunListPanel re-renders the detail view after
 * a true result. Start sets the sprite from gunId and snaps the enclosing scroll view to the gun
 * currently in use.
 */
using UnityEngine;

/// <summary>
/// 武器 UI列表元素.
/// </summary>
public class GunListPanelItem : MonoBehaviour {

	//  {{{ public methods

	/**
	 * 解锁武器，需要金币.
	 * 
	 * @return 是否成功
	 */
	public bool unlockGunByCoin ()
	{
		// An already unlocked gun counts as success without charging, so pressing again costs
		// nothing.
		if (info.unlock) {
			return true;
		}

		// 金币不够
		if (UserData.current.coin < info.unlockPrice) {
			return false;
		}

		// 扣除金币
		UserData.current.coin -= info.unlockPrice;
		// 解锁
		info.unlock = true;

		// 保存到本地
		UserData.current.serialize();
		// 刷新金币数量
		MoneyNode.refresh();
		return true;
	}

	/**
	 * 解锁武器，靠内购.
	 * 
	 * @return 是否成功
	 */
	public bool unlockGunByIap ()
	{
		// 解锁
		info.unlock = true;
		
		// 保存到本地
		UserData.current.serialize();	

		// Never fails and takes no coins. MoneyNode is not refreshed because the coin count is
		// unchanged.
		return true;		
	}

	/**
	 * 伤害升级.
	 * 
	 * @return 是否升级成功.
	 */
	public bool damageLvUp ()
	{
		// The level cap is checked before coins, so a maxed stat returns false even with enough
		// coins. For example, damageLv 5 with a max of 5 stops here.
		if (info.damageLv >= info.getDamageLvMax ()) {
			return false;
		}

		// 金币不够
		if (UserData.current.coin < info.damageUpPrice) {
			return false;
		}

		// 扣除金币
		UserData.current.coin -= info.damageUpPrice;
		// 升级
		info.damageLv++;

		// 保存到本地
		UserData.current.serialize ();
		// 刷新金币数量
		MoneyNode.refresh ();
			
		return true;
	}

	/**
	 * 攻击间隔升级.
	 * 
	 * @return 是否升级成功.
	 */
	public bool intervalLvUp ()
	{
		// Same order of checks as damageLvUp, for the interval stat.
		if (info.intervalLv >= info.getIntervalLvMax ()) {
			return false;
		}
		
		// 金币不够
		if (UserData.current.coin < info.intervalUpPrice) {
			return false;
		}
		
		// 扣除金币
		UserData.current.coin -= info.intervalUpPrice;
		// 升级
		info.intervalLv++;
		
		// 保存到本地
		UserData.current.serialize ();
		// 刷新金币数量
		MoneyNode.refresh ();
		
		return true;		
	}

	/**
	 * 充能时间升级.
	 * 
	 * @return 是否升级成功.
	 */
	public bool chargeTimeLvUp ()
	{
		// Same order of checks, for charge time.
		if (info.chargeTimeLv >= info.getChargeTimeLvMax ()) {
			return false;
		}
		
		// 金币不够
		if (UserData.current.coin < info.chargeTimeUpPrice) {
			return false;
		}
		
		// 扣除金币
		UserData.current.coin -= info.chargeTimeUpPrice;
		// 升级
		info.chargeTimeLv++;
		
		// 保存到本地
		UserData.current.serialize ();
		// 刷新金币数量
		MoneyNode.refresh ();
		
		return true;		
	}

	/**
	 * 射击强度升级.
	 * 
	 * @return 是否升级成功.
	 */
	public bool shootPowerLvUp ()
	{
		// Same order of checks, for shoot power.
		if (info.shootPowerLv >= info.getShootPowerLvMax ()) {
			return false;
		}

		// 金币不够
		if (UserData.current.coin < info.shootPowerUpPrice) {
			return false;
		}
		
		// 扣除金币
		UserData.current.coin -= info.shootPowerUpPrice;
		// 升级
		info.shootPowerLv++;
		
		// 保存到本地
		UserData.current.serialize ();
		// 刷新金币数量
		MoneyNode.refresh ();
		
		return true;		
	}

	//  }}} public methods

	#region MonoBehaviour.
	void Start () {
		// GunListPanel assigns info right after cloning, which is before Start runs. An item left
		// without info shows no sprite and never centers.
		if (null == info) {
			return;
		}

		// 设置武器贴图
		gunSp.spriteName = info.gunId.ToString();

		// 当前使用的枪械 centerOnChild
		if (info.gunId == UserData.current.gunInUse) {
			UICenterOnChild c = this.GetComponentInParent<UICenterOnChild> ();
			if (c != null) {
				// 修改startStrength
				float oldStrength = c.springStrength;
				// Spring strength is set to the maximum so CenterOn moves straight to this gun.
				// The old strength is then restored for normal dragging.
				c.springStrength = float.MaxValue;
				c.CenterOn (this.transform);
				c.springStrength = oldStrength;
			}
		}
	}

	void Update () {
	}
	#endregion

	public UISprite gunSp;

	public GunInfo info;
}
