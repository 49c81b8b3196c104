/*
 * Runs the player's weapon: charging, firing, bullet pooling and the per-weapon ultimate skill.
 * reload looks the gun up in the user's gun list, builds its model and refills a pool of 50
 * bullets. A coroutine started in Start loops forever: it waits out the cooldown, waits for
 * startCharge, accumulates charge time until stopCharge, then fires and holds cooldown for
 * gunInfo.interval. Bullets leave the pool in fireOnce and come back through recycleBullet from
 * Bullet. castSkill picks an ultimate by gun id, using the GunDefine ids.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gun : MonoBehaviour
{
    // 射击动画Key
    private const string keyActIdle = "Idle";
    private const string keyActFire = "Fire";
    private const string keyActCharge = "Charge";

    /// <summary>
    /// cding is true during the post-shot cooldown; the charge loop will not start a new charge
    /// until it clears.
    /// </summary>
    public bool charging;
    public bool cding;

    public int gunId;                   // 武器ID
    public GunInfo gunInfo;             // 武器信息
    
    public GameObject model;            // 武器模型
    private GameObject fireEffect;      // 射击特效

    /// <summary>
    /// Reset by startCharge and read both by the charge loop and when power is computed in
    /// fireOnce.
    /// </summary>
    private float chargingTime;         // 蓄力时间累计

    private Animator animator;

    [SerializeField]
    private List<Bullet> bulletCache = new List<Bullet>();

	// Use this for initialization
    void Start()
    {
        StartCoroutine(doChargeTask());
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void reload(int gunId)
    {
        this.gunId = gunId;
        // If the id is not in the user's list, gunInfo becomes null and the model and pool are
        // left as they were.
        gunInfo = UserData.current.gunList.Find((info) => (info.gunId == gunId));
        if (gunInfo != null)
        {
            initModel();
            
            preloadBullets();
        }
    }

    private void initModel()
    {
        // 删除旧武器
        if (model != null)
        {
            Destroy(model);
        }
        // 创建新武器
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.gun, gunId.ToString());
        if (null == prefab)
        {
            return;
        }
        model = Instantiate(prefab);
        CommonUI.addChild(gameObject, model);

        // 设置射击特效
        if (model.transform.childCount > 0)
        {
            // The first child of the weapon model is used as the muzzle effect, toggled on each
            // shot.
            fireEffect = model.transform.GetChild(0).gameObject;
        }
        // 设置动画
        animator = model.GetComponent<Animator>();
        if (animator != null)
        {
            // Scales the charge animation so it lasts chargeTime seconds, e.g. chargeTime 0.5
            // plays it at double speed; with chargeTime 0 it plays at its own speed.
            animator.SetFloat("ChargeSpeed", gunInfo.chargeTime > 0 ? 1f / gunInfo.chargeTime : 1f);
        }
    }

    private void fireOnce(float angle = 0)
    {
        MainSceneController ctrl = MainSceneController.current;

        // bulletNumPerFire bullets all get the same aim and power; when the pool is empty, the
        // extra bullets are simply not fired.
        int num = gunInfo.bulletNumPerFire;
        for (int i = 0; i < num; i++)
        {
            Bullet bullet = getBulletFromCache();
            if (bullet != null)
            {
                bullet.gameObject.SetActive(true);
                bullet.transform.parent = null;
                bullet.transform.position = ctrl.bulletOrigin.position;

                // Power runs from 0.2 at no charge to 1 at full charge, e.g. chargeTime 2 held for
                // 1 second gives 0.2 + 0.5·0.8 = 0.6; with chargeTime 0 every shot is full power.
                float power = 0.2f + (gunInfo.chargeTime > 0 ? Mathf.Clamp(chargingTime / gunInfo.chargeTime, 0, 1) : 1) * 0.8f;

                // 计算子弹射向
                FirstPersonCamera gameCamera = ctrl.gameCamera;
                Ray ray = new Ray(gameCamera.transform.position, gameCamera.transform.forward);
                RaycastHit hit;
                // Aim comes from a ray through the camera centre against the Player and
                // Environment layers, so bullets leaving the offset muzzle converge on what the
                // crosshair covers.
                int layerMask = 1 << LayerMask.NameToLayer("Player") | 1 << LayerMask.NameToLayer("Environment");
                if (Physics.Raycast(ray, out hit, gunInfo.shootRange, layerMask))
                {
                    Vector3 direction = hit.point - ctrl.bulletOrigin.transform.position;
                    bullet.transform.forward = direction.normalized;
                }
                else
                {
                    // On a miss the bullet aims at the point shootRange ahead of the camera.
                    Vector3 endPoint = gameCamera.transform.position + gameCamera.transform.forward * gunInfo.shootRange;
                    Vector3 direction = endPoint - ctrl.bulletOrigin.transform.position;

                    bullet.transform.forward = direction.normalized;
                }

                // 调整旋转
                bullet.transform.Rotate(0, angle, 0);

                // 设值
                foreach (Buff buff in ctrl.buffList)
                {
                    if (buff.pursue)
                    {
                        bullet.pursueTarget = findPersueTarget();
                        break;
                    }
                }
                
                bullet.shoot(power);
            }
        }
    }

    public void startCharge()
    {
        charging = true;
        chargingTime = 0;
    }

    public void stopCharge()
    {
        charging = false;
    }

    /// <summary>
    /// Runs for the life of the component; the waits in order are cooldown clear, charge start,
    /// then charge release.
    /// </summary>
    IEnumerator doChargeTask()
    {
        MainSceneController ctrl = MainSceneController.current;
        while (true)
        {
            yield return new WaitWhile(() => (cding));
            yield return new WaitUntil(() => (charging));

            playChargeAct();
            ctrl.aimStarChargeCircle.enabled = true;
            while (charging)           // wait for charging
            {
                yield return 0;

                chargingTime += Time.deltaTime;

                // The charge ring shrinks as charge builds, e.g. chargeTime 2 after 1 second gives
                // scale 0.5, and never goes below 0.1.
                float scale = 1 - chargingTime / gunInfo.chargeTime;
                scale = Mathf.Clamp(scale, 0.1f, 1);
                ctrl.aimStarChargeCircle.transform.localScale = new Vector3(scale, scale, scale);
            }
            ctrl.aimStarChargeCircle.enabled = false;

            // Releasing a charge while not in a game fires nothing and starts no cooldown.
            if (ctrl.isGaming)          // can FIRE
            {
                // fire
                fireOnce();
                if (gunInfo.speciality == GunInfo.kSpeciality.multipleShoot)
                {
                    castSpeciality_multipleShoot();
                }

                // effects
                if (animator != null)
                {
                    animator.Play(keyActFire);
                }

                playFireEffect();
                playFireAct();
                playFireSound();

                // shooting
                cding = true;
                // Cooldown also blocks the next charge through the WaitWhile at the top of the
                // loop.
                yield return new WaitForSeconds(gunInfo.interval);
                cding = false;

                // Restores the charge ring to full size once the cooldown ends.
                ctrl.aimStarChargeCircle.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// 特技：多重射击
    /// </summary>
    private void castSpeciality_multipleShoot()
    {
        // On success two extra volleys are fired 5 degrees to either side of the aim, each through
        // the full fireOnce path.
        if (Random.value < gunInfo.specialityChance)
        {
            int angle = 5;      // ±角度
            fireOnce(angle);
            fireOnce(-angle);
        }
    }

    //========================================================================
    // effect
    private void playChargeAct()
    {
        if (animator != null)
        {
            animator.Play(keyActCharge);
        }
    }

    private void playFireEffect()
    {
        if (null == fireEffect)
        {
            return;
        }

        // Toggling off then on restarts the effect even if it is still active from the last shot.
        fireEffect.SetActive(false);
        fireEffect.SetActive(true);
    }

    private void playFireAct()
    {
        if (animator != null)
        {
            animator.Play(keyActFire);
        }
    }

    private void playFireSound()
    {
        string soundKey = string.Format("GunShoot_{0}",gunId);
        AudioPlayer.current.playSound(soundKey, 0.5f);
    }

    //========================================================================
    // 子弹池
    private void preloadBullets()
    {
        // Destroys whatever the cache node holds, so bullets from a previous gun are dropped
        // before 50 new ones are built for this gun.
        GameObject cacheNode = MainSceneController.current.bulletCacheNode;
        NGUITools.DestroyChildren(cacheNode.transform);
        bulletCache.Clear();
        for (int i = 0; i < 50; ++i)
        {
            GameObject newObj = Instantiate(MainSceneController.current.bulletPrefab);
            newObj.SetActive(false);

            CommonUI.addChild(cacheNode, newObj);

            Bullet bullet = newObj.GetComponent<Bullet>();
            bullet.gun = this;
            bullet.initModel();

            bulletCache.Add(bullet);
        }
    }

    private Bullet getBulletFromCache()
    {
        if (bulletCache.Count > 0)
        {
            Bullet bullet = bulletCache[0];
            bulletCache.Remove(bullet);

            return bullet;
        }
        return null;
    }

    /// <summary>
    /// A bullet can be recycled both by a hit and by its range check; the Contains guard stops it
    /// from entering the pool twice.
    /// </summary>
    public void recycleBullet(Bullet bullet)
    {
        if (!bulletCache.Contains(bullet))
        {
            // Clearing both velocities keeps a reused bullet from starting with the momentum of
            // its last flight.
            bullet.GetComponent<Rigidbody>().velocity = Vector3.zero;
            bullet.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

            bulletCache.Add(bullet);

            CommonUI.addChild(MainSceneController.current.bulletCacheNode, bullet.gameObject);
            bullet.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 寻找追踪目标
    /// </summary>
    private Transform findPersueTarget()
    {
        Enemy nearstEnemy = null;
        float targetDis = gunInfo.shootRange;
        MainSceneController ctrl = MainSceneController.current;
        GameObject enemyNode = ctrl.enemyNode;
        Enemy[] components = enemyNode.GetComponentsInChildren<Enemy>();
        if (components != null)
        {
            for (int i = 0; i < components.Length; ++i)
            {
                Enemy enemy = components[i];
                float dis = Vector3.Distance(ctrl.bulletOrigin.transform.position, enemy.transform.position);
                // Keeps the closest living enemy that is in view and within shootRange of the
                // bullet origin; on equal distance the later one in the list wins.
                if (enemy.hp > 0 && CommonUI.isObjectInView(enemy.gameObject) && dis <= targetDis)
                {
                    nearstEnemy = enemy;
                    targetDis = dis;
                }
            }
        }
        if (nearstEnemy != null)
        {
            // Homing aims at the enemy's head transform, not its pivot.
            return nearstEnemy.findEnemyHead();
        }
        return null;
    }

    /// <summary>
    /// 释放技能
    /// </summary>
    public void castSkill()
    {
        switch (gunInfo.gunId)
        {
            case GunDefine.kWeaponID_Arrow_3101:
                castSkill_pursue();
                break;
            case GunDefine.kWeaponID_Launcher_3201:
                castSkill_dragonArrow();
                break;
            case GunDefine.kWeaponID_Crossbow_3301:
                castSkill_arrowRain();
                break;
            case GunDefine.kWeaponID_RPG_3401:
                castSkill_explosive();
                break;
            case GunDefine.kWeaponID_BlackHole_3501:
                castSkill_frozen();
                break;
            case GunDefine.kWeaponID_Tesla_3601:
                castSkill_LightingBolt();
                break;
            default:
                break;
        }
    }

    private void castSkill_dragonArrow()
    {
        Skill_Line skill = Skill_Line.create();
        if (skill != null)
        {
            skill.transform.position = MainSceneController.current.bulletOrigin.position;
            skill.transform.forward = MainSceneController.current.gameCamera.transform.forward;
            skill.damagePerFrame = 100;
            skill.range = 200;
            skill.speed = 0.2f;
            skill.cast();
        }
    }

    private void castSkill_explosive()
    {
        Skill_Circle skill = Skill_Circle.create();
        if (skill != null)
        {
            // Centred on the player's base rather than where the camera aims.
            skill.transform.position = MainSceneController.current.myBase.transform.position;
            skill.damage = 10000;
            skill.range = 30;
            skill.cast();
        }
    }

    private void castSkill_arrowRain()
    {
        Skill_Rain skill = Skill_Rain.create();
        if (skill != null)
        {
            skill.transform.position = MainSceneController.current.myBase.transform.position;
            skill.damagePerWave = 1000;
            skill.range = 8f;
            skill.far = 30f;
            skill.waveNum = 50;
            skill.waveInterval = 0.3f;
            skill.cast();
        }
    }

    /// <summary>
    /// Adds a 15-second Buff under the gun with pursue set; fireOnce finds it in the scene
    /// controller's buff list.
    /// </summary>
    private void castSkill_pursue()
    {
        GameObject newObj = new GameObject("Buff");
        CommonUI.addChild(gameObject, newObj);

        Buff buff = newObj.AddComponent<Buff>();
        buff.buffName = "Persue";
        buff.pursue = true;
        buff.totalTime = 15;

        AudioPlayer.current.playSound("UltimateAutoAim", 0.5f);
    }

    private void castSkill_frozen()
    {
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, "UltimateFrozenEffect");
        if (null != prefab)
        {
            GameObject effect = Instantiate<GameObject>(prefab);
            Vector3 pos = MainSceneController.current.gameCamera.transform.position;
            // Puts the effect at ground height under the camera.
            pos.y = 0;
            effect.transform.position = pos;
            Destroy(effect, 2f);
        }

        AudioPlayer.current.playSound("UltimateFrozen", 0.5f);

        //进入减速状态
        GameObject enemyNode = MainSceneController.current.enemyNode;
        Enemy[] components = enemyNode.GetComponentsInChildren<Enemy>();
        if (components != null)
        {
            // Every enemy present at cast time is fully slowed and stunned for 15 seconds, with no
            // chance roll and no check for existing debuffs.
            for (int i = 0; i < components.Length; ++i)
            {
                Enemy enemy = components[i];
                GameObject newObj = new GameObject("Debuff");
                    
                Transform trans = enemy.findEnemyBody();
                newObj.transform.position = trans.position;
                newObj.transform.parent = trans;

                Debuff buff = newObj.AddComponent<Debuff>();
                buff.debuffName = "Frozen";
                buff.effectName = "FrozenEffect";
                buff.target = enemy;
                buff.moveSlow = 1;
                buff.coma = true;
                buff.totalTime = 15;
            }
        }
    }

    private void castSkill_heal()
    {
        MainSceneController.current.myBase.heal(0.4f);
    }

    private void castSkill_LightingBolt()
    {
        Skill_Bolt skill = Skill_Bolt.create();
        if (skill != null)
        {
            skill.transform.position = MainSceneController.current.myBase.transform.position;
            skill.damage = 10000;
            // The first strike reaches as far as the gun's shootRange; later jumps reach 15.
            skill.firstRange = gunInfo.shootRange;
            skill.jumpRange = 15;
            skill.cast();
        }
    }
}

/// <summary>
/// Holds constants only; castSkill compares gunInfo.gunId against the weapon ids here.
/// </summary>
public class GunDefine
{
    public const int kMaxGridCount = 3;                         // 武器方块数

    //武器ID
    public const int kWeaponID_Arrow_3101 = 210001;             //弓箭
    public const int kWeaponID_Launcher_3201 = 210002;          //火箭筒
    public const int kWeaponID_Crossbow_3301 = 210003;          //连弩
    public const int kWeaponID_RPG_3401 = 210004;               //RPG
    public const int kWeaponID_BlackHole_3501 = 210005;         //冰霜黑洞
    public const int kWeaponID_Tesla_3601 = 210006;             //雷弧枪
}
