/*
 * Template node kinds; implicit values run move 0, hurt 1, attack 2, die 3.
 */
using UnityEngine;

/// <summary>
/// 模版节点类型
/// </summary>
public enum TemplateNodeType
{
    move,       // 移动
    hurt,       // 受击
    attack,     // 攻击
    die,        // 死亡
}
