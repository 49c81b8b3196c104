/*
 * Player save: serialize writes the data as JSON under one PlayerPrefs key. load reads it back, or
 * builds a new player when nothing is stored. A new player starts with 2000 coins and six guns, of
 * which only the Arrow is unlocked and in use.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家数据, 以json保存在本地.
/// </summary>
[System.Serializable]
public class UserData {

	private const string saveKey = "UserData";     // 本地保存key

	/// <summary>
	/// load only returns the data; the caller must assign it here, and Program.show and MoneyNode
	/// read it through this field.
	/// </summary>
	public static UserData current;

	public int coin;                                // 金币
	public int totalKill;                           // 累计击杀
	public int gunInUse;                            // 当前使用的武器ID
	public List<GunInfo> gunList;                   // 武器列表

	/**
	 * 保存到本地.
	 */
	public void serialize() {
		// JsonUtility writes the public fields, including each GunInfo's fields and levels; the
		// static current and the computed stats are not saved, since the stats are rebuilt from
		// the levels.
		PlayerPrefs.SetString(saveKey, JsonUtility.ToJson(this));
	}

	/**
	 * 读取本地数据, 没有则创建新玩家.
	 */
	public static UserData load() {
		// An absent key reads as string.Empty, which the next test treats as no save.
		string json = PlayerPrefs.GetString(saveKey, string.Empty);
		if (!string.IsNullOrEmpty(json)) {
			// A saved player keeps the gun list from its JSON, so changes to the table below reach
			// only new players.
			return JsonUtility.FromJson<UserData>(json);
		}

		// 新玩家
		UserData data = new UserData();
		data.coin = 2000;
		// The starting gun is the Arrow, the only one unlocked below.
		data.gunInUse = GunDefine.kWeaponID_Arrow_3101;
		// Levels are not set, so every stat starts at level 0: Arrow begins at damage 100,
		// interval 0.8, charge 1 and power 80, and reaches 300, 0.4, 0.5 and 130 at level 10.
		data.gunList = new List<GunInfo> {
			new GunInfo {
				// At kLvMax 10 every interval and charge time stays positive; the smallest are the
				// Crossbow's, 0.4 − 0.3 = 0.1 s and 0.6 − 0.5 = 0.1 s. Only the Tesla is not
				// ballistic, with no gravity and no speciality.
				gunId = GunDefine.kWeaponID_Arrow_3101, gunName = "Arrow", description = "A quiet bow. Rarely kills with one shot.",
				unlock = true, unlockPrice = 0, unlockRmb = 0,
				damageBase = 100, damageStep = 20, damageUpPrice = 200,
				intervalBase = 0.8f, intervalStep = -0.04f, intervalUpPrice = 200,
				chargeTimeBase = 1f, chargeTimeStep = -0.05f, chargeTimeUpPrice = 200,
				shootPowerBase = 80, shootPowerStep = 5, shootPowerUpPrice = 200,
				bulletNumPerFire = 1, shootRange = 60, speciality = GunInfo.kSpeciality.instantKill, specialityChance = 0.05f,
				bulletId = GunDefine.kWeaponID_Arrow_3101, ballistic = true, bulletGravity = 9.8f,
			},
			new GunInfo {
				gunId = GunDefine.kWeaponID_Launcher_3201, gunName = "Launcher", description = "Fire rockets that set enemies burning.",
				unlock = false, unlockPrice = 1000, unlockRmb = 600,
				damageBase = 200, damageStep = 25, damageUpPrice = 300,
				intervalBase = 1f, intervalStep = -0.05f, intervalUpPrice = 300,
				chargeTimeBase = 1.5f, chargeTimeStep = -0.08f, chargeTimeUpPrice = 300,
				shootPowerBase = 60, shootPowerStep = 4, shootPowerUpPrice = 300,
				bulletNumPerFire = 1, shootRange = 70, speciality = GunInfo.kSpeciality.burn, specialityChance = 0.3f,
				bulletId = GunDefine.kWeaponID_Launcher_3201, ballistic = true, bulletGravity = 5f,
			},
			new GunInfo {
				gunId = GunDefine.kWeaponID_Crossbow_3301, gunName = "Crossbow", description = "Fast bolts, sometimes three at once.",
				unlock = false, unlockPrice = 5000, unlockRmb = 800,
				damageBase = 60, damageStep = 15, damageUpPrice = 400,
				intervalBase = 0.4f, intervalStep = -0.03f, intervalUpPrice = 400,
				chargeTimeBase = 0.6f, chargeTimeStep = -0.05f, chargeTimeUpPrice = 400,
				shootPowerBase = 70, shootPowerStep = 5, shootPowerUpPrice = 400,
				bulletNumPerFire = 1, shootRange = 50, speciality = GunInfo.kSpeciality.multipleShoot, specialityChance = 0.3f,
				bulletId = GunDefine.kWeaponID_Crossbow_3301, ballistic = true, bulletGravity = 9.8f,
			},
			new GunInfo {
				gunId = GunDefine.kWeaponID_RPG_3401, gunName = "RPG", description = "Heavy rockets that explode among enemies.",
				unlock = false, unlockPrice = 8000, unlockRmb = 1200,
				damageBase = 250, damageStep = 30, damageUpPrice = 500,
				intervalBase = 1f, intervalStep = -0.04f, intervalUpPrice = 500,
				chargeTimeBase = 1.8f, chargeTimeStep = -0.1f, chargeTimeUpPrice = 500,
				shootPowerBase = 50, shootPowerStep = 5, shootPowerUpPrice = 500,
				bulletNumPerFire = 1, shootRange = 80, speciality = GunInfo.kSpeciality.explode, specialityChance = 0.5f,
				bulletId = GunDefine.kWeaponID_RPG_3401, ballistic = true, bulletGravity = 5f,
			},
			new GunInfo {
				gunId = GunDefine.kWeaponID_BlackHole_3501, gunName = "Black Hole", description = "Frost shots that slow enemies down.",
				unlock = false, unlockPrice = 12000, unlockRmb = 1800,
				damageBase = 120, damageStep = 20, damageUpPrice = 600,
				intervalBase = 0.8f, intervalStep = -0.04f, intervalUpPrice = 600,
				chargeTimeBase = 1.2f, chargeTimeStep = -0.06f, chargeTimeUpPrice = 600,
				shootPowerBase = 90, shootPowerStep = 8, shootPowerUpPrice = 600,
				bulletNumPerFire = 1, shootRange = 60, speciality = GunInfo.kSpeciality.icy, specialityChance = 0.3f,
				bulletId = GunDefine.kWeaponID_BlackHole_3501, ballistic = true, bulletGravity = 3f,
			},
			new GunInfo {
				gunId = GunDefine.kWeaponID_Tesla_3601, gunName = "Tesla", description = "Lightning that strikes at once.",
				unlock = false, unlockPrice = 20000, unlockRmb = 2500,
				damageBase = 150, damageStep = 25, damageUpPrice = 800,
				intervalBase = 0.6f, intervalStep = -0.03f, intervalUpPrice = 800,
				chargeTimeBase = 0.8f, chargeTimeStep = -0.05f, chargeTimeUpPrice = 800,
				shootPowerBase = 100, shootPowerStep = 5, shootPowerUpPrice = 800,
				bulletNumPerFire = 1, shootRange = 80, speciality = GunInfo.kSpeciality.none, specialityChance = 0f,
				bulletId = GunDefine.kWeaponID_Tesla_3601, ballistic = false, bulletGravity = 0f,
			},
		};
		// Nothing is written here; a new player reaches PlayerPrefs only when serialize is called.
		return data;
	}
}
