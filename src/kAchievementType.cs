/*
 * Achievement categories start at 1, so the default zero matches no member.
 */
using UnityEngine;

/// <summary>
/// 成就领域.
/// </summary>
public enum kAchievementType
{
    killEnemy = 1,      // 击杀怪物
}
