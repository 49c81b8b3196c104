/*
 * Lazily created singleton that gives an enemy its AI. It looks up the template for the enemy's
 * type and creates the move and hurt tasks it names. Each task's Owner is set to the enemy before
 * it is stored on the enemy.
 */
using UnityEngine;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// Gives each enemy the AI tasks of its type's template.
/// </summary>
public class EnemyAIManager
{
    private static EnemyAIManager sharedManager;

    // AI 模版: 怪物类型 -> 节点 -> 任务
    private Dictionary<int, Dictionary<TemplateNodeType, AITaskName>> templates = new Dictionary<int, Dictionary<TemplateNodeType, AITaskName>>
    {
        { 1, new Dictionary<TemplateNodeType, AITaskName> { { TemplateNodeType.move, AITaskName.MoveTowards }, { TemplateNodeType.hurt, AITaskName.BaseHurt } } },
        { 2, new Dictionary<TemplateNodeType, AITaskName> { { TemplateNodeType.move, AITaskName.MoveTowards }, { TemplateNodeType.hurt, AITaskName.SpeedUpAfterHurt } } },
        { 3, new Dictionary<TemplateNodeType, AITaskName> { { TemplateNodeType.move, AITaskName.MoveTowards }, { TemplateNodeType.hurt, AITaskName.MoveAfterHurt } } },
    };

    public static EnemyAIManager SharedEnemyAIManager()
    {
        if (null == sharedManager)
        {
            sharedManager = new EnemyAIManager();
        }
        return sharedManager;
    }

    public void buildEnemyAI(Enemy enemy)
    {
        // An enemyType outside 1 to 3 throws KeyNotFoundException here; each template needs both a
        // move and a hurt entry.
        Dictionary<TemplateNodeType, AITaskName> template = templates[enemy.enemyType];
        enemy.moveTask = createTask(template[TemplateNodeType.move], enemy);
        enemy.hurtTask = createTask(template[TemplateNodeType.hurt], enemy);
    }

    private Action createTask(AITaskName taskName, Enemy enemy)
    {
        // Each call builds a fresh task, so no two enemies share one; a task name with no case
        // below leaves task null, and the Owner line then throws.
        Action task = null;
        switch (taskName)
        {
            case AITaskName.MoveTowards:
                task = new EnemyAI_MoveTowards();
                break;
            case AITaskName.BaseHurt:
                task = new EnemyAI_Hurt();
                break;
            case AITaskName.SpeedUpAfterHurt:
                task = new EnemyAI_SpeedUpAfterHurt();
                break;
            case AITaskName.MoveAfterHurt:
                task = new EnemyAI_MoveAfterHurt();
                break;
        }
        task.Owner = enemy;
        return task;
    }
}
