/*
 * AI task IDs grouped by hundreds: 1xx move, 2xx hurt, 3xx attack, 4xx die. This is the same order
 * as TemplateNodeType.
 */
using UnityEngine;

/// <summary>
/// 人物AI行为
/// </summary>
public enum AITaskName
{
    MoveTowards = 101,       // 走向玩家

    BaseHurt = 201,         // 基础挨打
    SpeedUpAfterHurt = 202, // 挨打后加速跑
    MoveAfterHurt = 203,    // 挨打后走一小段距离

    BaseAttack = 301,      // 基础攻击

    BaseDie = 401,          // 基础死亡
    CollectMoneyAfterDie = 402, // 死后掉落的钱
}
