/// <summary>
/// 武器信息. 各属性的值随等级变化: 值 = 基础值 + 等级 * 每级变化.
/// </summary>
[System.Serializable]
public class GunInfo {

	/// <summary>
	/// 特技
	/// </summary>
	public enum kSpeciality {
		none,               // 无
		multipleShoot,      // 多重射击
		instantKill,        // 即死
		icy,                // 冰冻
		burn,               // 灼烧
		explode,            // 爆炸
	}

	/// <summary>
	/// Level cap shared by all four stats; only the NextLv values clamp to it, while the current
	/// values use the stored level as is.
	/// </summary>
	private const int kLvMax = 10;         // 各属性最高等级

	public int gunId;                       // 武器ID
	public string gunName;                  // 武器名
	public string description;              // 武器描述
	public bool unlock;                     // 是否已解锁
	public int unlockPrice;                 // 金币解锁价格
	public int unlockRmb;                   // 内购解锁价格(分)

	// 伤害
	public int damageBase, damageStep, damageLv, damageUpPrice;
	// 攻击间隔(秒)
	public float intervalBase, intervalStep;
	public int intervalLv, intervalUpPrice;
	// 充能时间(秒)
	public float chargeTimeBase, chargeTimeStep;
	public int chargeTimeLv, chargeTimeUpPrice;
	// 射击强度
	public int shootPowerBase, shootPowerStep, shootPowerLv, shootPowerUpPrice;

	// 射击
	public int bulletNumPerFire;            // 每次射击子弹数
	public int shootRange;                  // 射程
	public kSpeciality speciality;          // 特技
	public float specialityChance;          // 特技触发几率 0~1
	public int bulletId;                    // 子弹模型ID
	public bool ballistic;                  // 是否有弹道(否则即时命中)
	public float bulletGravity;             // 子弹重力

	#region 伤害
	public int damage {
		// Example: Arrow at damageLv 3 gives 100 + 3 × 20 = 160.
		get { return damageBase + damageLv * damageStep; }
	}

	public int damageNextLv {
		// The next level is capped at the max, so at level 9 Arrow shows 100 + 10 × 20 = 300, and
		// at level 10 the next value equals the current one.
		get { return damageBase + System.Math.Min(damageLv + 1, getDamageLvMax()) * damageStep; }
	}

	/// <summary>
	/// Each stat has its own max getter, but all of them return kLvMax.
	/// </summary>
	public int getDamageLvMax() {
		return kLvMax;
	}
	#endregion

	#region 攻击间隔
	public float interval {
		// Every gun in UserData has a negative step, so the interval shrinks: Arrow at level 5
		// fires every 0.8 + 5 × −0.04 = 0.6 s.
		get { return intervalBase + intervalLv * intervalStep; }
	}

	public float intervalNextLv {
		get { return intervalBase + System.Math.Min(intervalLv + 1, getIntervalLvMax()) * intervalStep; }
	}

	public int getIntervalLvMax() {
		return kLvMax;
	}
	#endregion

	#region 充能时间
	public float chargeTime {
		// Same shape as interval: RPG at level 10 charges in 1.8 + 10 × −0.1 = 0.8 s.
		get { return chargeTimeBase + chargeTimeLv * chargeTimeStep; }
	}

	public float chargeTimeNextLv {
		get { return chargeTimeBase + System.Math.Min(chargeTimeLv + 1, getChargeTimeLvMax()) * chargeTimeStep; }
	}

	public int getChargeTimeLvMax() {
		return kLvMax;
	}
	#endregion

	#region 射击强度
	public int shootPower {
		get { return shootPowerBase + shootPowerLv * shootPowerStep; }
	}

	public int shootPowerNextLv {
		get { return shootPowerBase + System.Math.Min(shootPowerLv + 1, getShootPowerLvMax()) * shootPowerStep; }
	}

	public int getShootPowerLvMax() {
		return kLvMax;
	}
	#endregion
}
