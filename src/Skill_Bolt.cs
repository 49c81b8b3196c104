/*
 * create makes a bare object that holds the skill. The caller sets damage and both ranges, then
 * cast strikes the whole chain in one go and destroys the object. Range and distance come from
 * Skill_Circle's helpers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Skill: a bolt that strikes the nearest enemy, then jumps on from each struck enemy to the
/// nearest one not yet struck.
/// </summary>
public class Skill_Bolt : MonoBehaviour
{
    public int damage;
    public float firstRange;    // 首次打击范围
    public float jumpRange;     // 跳跃范围

    public static Skill_Bolt create()
    {
        GameObject newObj = new GameObject("Skill_Bolt");
        return newObj.AddComponent<Skill_Bolt>();
    }

    public void cast()
    {
        List<Enemy> struckList = new List<Enemy>();
        // The first target is sought around the skill object's position; if none is within
        // firstRange, the loop never runs and the object is still destroyed.
        Enemy target = findNearestEnemy(transform.position, firstRange, struckList);
        while (target != null)
        {
            target.hurtOnce(damage);
            struckList.Add(target);

            // Each jump is measured from the enemy just struck, and the chain ends when no
            // unstruck enemy is within jumpRange.
            target = findNearestEnemy(target.transform.position, jumpRange, struckList);
        }
        Destroy(gameObject);
    }

    private Enemy findNearestEnemy(Vector3 point, float range, List<Enemy> struckList)
    {
        Enemy nearestEnemy = null;
        // Starting at range and testing with <= keeps an enemy at exactly range distance, and on a
        // tie the later one found wins.
        float nearestDis = range;
        foreach (Enemy enemy in Skill_Circle.findEnemiesInRange(point, range))
        {
            float dis = Skill_Circle.groundDistance(point, enemy.transform.position);
            if (!struckList.Contains(enemy) && dis <= nearestDis)
            {
                nearestEnemy = enemy;
                nearestDis = dis;
            }
        }
        return nearestEnemy;
    }
}
