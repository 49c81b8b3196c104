using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the main scene: loads the gun in use, joins the fire and skill buttons to it and starts
/// the enemy points.
/// </summary>
public class MainSceneController : MonoBehaviour
{
    public static MainSceneController current;

    public MyBase myBase;                       // 基地
    public FirstPersonCamera gameCamera;        // 游戏相机
    public Transform bulletOrigin;              // 枪口
    public Gun gun;

    public UISprite aimStarChargeCircle;        // 蓄力圈
    public GameObject aimStarHit;               // 命中标记

    public GameObject fireBtn;
    public GameObject skillBtn;

    public GameObject bulletCacheNode;          // 子弹池节点
    public GameObject bulletPrefab;
    public GameObject enemyNode;                // 敌人节点

    public List<EnemyPoint> enemyPoints;        // 刷怪点

    public bool isGaming;
    public List<Buff> buffList = new List<Buff>();

    public float skillEnergy;                   // 技能能量 0~1

    private Coroutine aimStarHitTask;

    void Awake()
    {
        current = this;
    }

    // Use this for initialization
    void Start()
    {
        isGaming = true;
        aimStarHit.SetActive(false);

        gun.reload(UserData.current.gunInUse);

        UIEventListener.Get(fireBtn).onPress = didPressFireBtn;
        UIEventListener.Get(skillBtn).onClick = didClickSkillBtn;

        foreach (EnemyPoint point in enemyPoints)
        {
            point.startSpawn();
        }
    }

    // Holding fire charges the gun; releasing fires.
    private void didPressFireBtn(GameObject btn, bool isPressed)
    {
        if (isPressed)
        {
            gun.startCharge();
        }
        else
        {
            gun.stopCharge();
        }
    }

    // The skill casts only on a full charge, which it spends.
    private void didClickSkillBtn(GameObject btn)
    {
        if (skillEnergy >= 1)
        {
            gun.castSkill();
            skillEnergy = 0;
        }
    }

    public void chargeSkill(float v)
    {
        skillEnergy = Mathf.Clamp(skillEnergy + v, 0, 1);
    }

    /// <summary>
    /// Shows the hit mark for 0.2 s; a new hit restarts the time.
    /// </summary>
    public void showAimStartHit()
    {
        if (aimStarHitTask != null)
        {
            StopCoroutine(aimStarHitTask);
        }
        aimStarHitTask = StartCoroutine(doAimStarHitTask());
    }

    IEnumerator doAimStarHitTask()
    {
        aimStarHit.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        aimStarHit.SetActive(false);
    }
}
