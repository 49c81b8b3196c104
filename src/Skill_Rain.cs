using UnityEngine;
using System.Collections;

/// <summary>
/// Skill: waves that each hit the enemies around a random point near its position.
/// </summary>
public class Skill_Rain : MonoBehaviour
{
    public int damagePerWave;
    public float range;         // 每波半径
    public float far;           // 落点离中心最远距离
    public int waveNum;         // 波数
    public float waveInterval;  // 每波间隔

    public static Skill_Rain create()
    {
        GameObject newObj = new GameObject("Skill_Rain");
        return newObj.AddComponent<Skill_Rain>();
    }

    public void cast()
    {
        StartCoroutine(doCastTask());
    }

    IEnumerator doCastTask()
    {
        for (int i = 0; i < waveNum; ++i)
        {
            // 随机落点
            Vector2 offset = Random.insideUnitCircle * far;
            Vector3 point = transform.position + new Vector3(offset.x, 0, offset.y);
            foreach (Enemy enemy in Skill_Circle.findEnemiesInRange(point, range))
            {
                enemy.hurtOnce(damagePerWave);
            }

            yield return new WaitForSeconds(waveInterval);
        }
        Destroy(gameObject);
    }
}
