using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill: one blast that hurts every living enemy within range of its position.
/// </summary>
public class Skill_Circle : MonoBehaviour
{
    public int damage;
    public float range;

    public static Skill_Circle create()
    {
        GameObject newObj = new GameObject("Skill_Circle");
        return newObj.AddComponent<Skill_Circle>();
    }

    public void cast()
    {
        foreach (Enemy enemy in findEnemiesInRange(transform.position, range))
        {
            enemy.hurtOnce(damage);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Living enemies within range of the point on the ground plane (y is ignored).
    /// </summary>
    public static List<Enemy> findEnemiesInRange(Vector3 point, float range)
    {
        List<Enemy> enemyList = new List<Enemy>();
        foreach (Enemy enemy in MainSceneController.current.enemyNode.GetComponentsInChildren<Enemy>())
        {
            if (!enemy.isDying && groundDistance(point, enemy.transform.position) <= range)
            {
                enemyList.Add(enemy);
            }
        }
        return enemyList;
    }

    public static float groundDistance(Vector3 a, Vector3 b)
    {
        Vector3 offset = b - a;
        offset.y = 0;
        return offset.magnitude;
    }
}
