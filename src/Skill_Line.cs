using UnityEngine;
using System.Collections;

/// <summary>
/// Skill: a point that travels along its forward and hurts the enemies it passes each frame.
/// </summary>
public class Skill_Line : MonoBehaviour
{
    private const float hitRadius = 2f;     // 命中半径

    public int damagePerFrame;
    public float range;     // 飞行距离
    public float speed;     // 每帧移动距离

    public static Skill_Line create()
    {
        GameObject newObj = new GameObject("Skill_Line");
        return newObj.AddComponent<Skill_Line>();
    }

    public void cast()
    {
        StartCoroutine(doCastTask());
    }

    IEnumerator doCastTask()
    {
        // e.g. range 200 at speed 0.2 lasts 1000 frames.
        for (float distance = 0; distance < range; distance += speed)
        {
            foreach (Enemy enemy in Skill_Circle.findEnemiesInRange(transform.position, hitRadius))
            {
                enemy.hurtOnce(damagePerFrame);
            }
            transform.Translate(0, 0, speed);

            yield return 0;
        }
        Destroy(gameObject);
    }
}
