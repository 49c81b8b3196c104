using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// An enemy that walks to the base, reacts to hits and dies; its AI tasks come from
/// EnemyAIManager and are run here as the behaviour tree would run them.
/// </summary>
public class Enemy : MonoBehaviour
{
    // 怪物属性表: 类型 -> { hpMax, moveSpeed, height }
    private static Dictionary<int, float[]> enemyStats = new Dictionary<int, float[]>
    {
        { 1, new float[] { 300, 1.5f, 2f } },
        { 2, new float[] { 200, 2.5f, 1.8f } },
        { 3, new float[] { 600, 1.2f, 2.5f } },
    };

    public MainSceneController sceneController;
    public int enemyType;

    public NavMeshAgent agent;
    public EnemyModel model;

    public bool isHurting;
    public bool isDying;

    public float moveSpeed;     // 移动速度
    public int hp;
    public int hpMax;
    public float height;        // 身高

    public List<Debuff> debuffList = new List<Debuff>();

    // AI 任务
    public Action moveTask;
    public Action hurtTask;
    private Action runningTask;

    // Use this for initialization
    void Start()
    {
        float[] stats = enemyStats[enemyType];
        hpMax = (int)stats[0];
        hp = hpMax;
        moveSpeed = stats[1];
        height = stats[2];
        refreshMoveSpeed();

        runningTask = moveTask;
        moveTask.OnStart();
    }

    // Update is called once per frame
    void Update()
    {
        // Walks until hurt, reacts to the hurt, then walks again; a task started here is also
        // updated in this frame, so a death found after a hurt stops the AI at once.
        while (runningTask != null)
        {
            TaskStatus status = runningTask.OnUpdate();
            if (runningTask == moveTask && status == TaskStatus.Failure)
            {
                moveTask.OnEnd();
                runningTask = null;
                // OnEnd turned the model back to idle
                model.die();
            }
            else if (runningTask == moveTask && isHurting)
            {
                switchTask(hurtTask);
            }
            else if (runningTask == hurtTask && status == TaskStatus.Success)
            {
                switchTask(moveTask);
            }
            else
            {
                break;
            }
        }
    }

    private void switchTask(Action task)
    {
        runningTask.OnEnd();
        runningTask = task;
        task.OnStart();
    }

    public bool isComa()
    {
        return debuffList.Exists((debuff) => (debuff.coma));
    }

    /// <summary>
    /// The agent moves at moveSpeed less the largest slow of the debuffs, e.g. 0.5 halves it.
    /// </summary>
    public void refreshMoveSpeed()
    {
        float slow = 0;
        foreach (Debuff debuff in debuffList)
        {
            if (debuff.moveSlow > slow)
            {
                slow = debuff.moveSlow;
            }
        }
        agent.speed = moveSpeed * (1 - slow);
    }

    // 只转水平方向
    public void lookAt(Vector3 point)
    {
        point.y = transform.position.y;
        transform.LookAt(point);
    }

    public void hurtOnce(int damage, bool isHeadShot = false, bool isInstantKill = false)
    {
        if (isDying)
        {
            return;
        }

        hp -= damage;
        if (hp <= 0)
        {
            isDying = true;
            model.die();
            agent.Stop();
            countKill();
            Destroy(gameObject, 2f);
        }
        else
        {
            isHurting = true;
        }
    }

    // 击杀计数, 刷新击杀成就
    private void countKill()
    {
        UserData.current.totalKill++;
        UserData.current.serialize();

        GameCenterController gameCenter = GameCenterController.current;
        if (gameCenter != null && gameCenter.achievementList != null)
        {
            foreach (AchievementInfo achievement in gameCenter.achievementList)
            {
                if (achievement.type == kAchievementType.killEnemy)
                {
                    achievement.refresh(UserData.current.totalKill);
                }
            }
        }
    }

    public Transform findEnemyHead()
    {
        return findChild("Head");
    }

    public Transform findEnemyBody()
    {
        return findChild("Body");
    }

    private Transform findChild(string childName)
    {
        foreach (Transform child in GetComponentsInChildren<Transform>())
        {
            if (child.name == childName)
            {
                return child;
            }
        }
        return null;
    }
}
