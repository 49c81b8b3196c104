using UnityEngine;
using System.Collections;

/// <summary>
/// A timed effect on one enemy, kept in its debuffList while it lasts: a slow, a coma and a damage
/// over time.
/// </summary>
public class Debuff : MonoBehaviour
{
    public string debuffName;
    public string effectName;   // 特效名
    public Enemy target;
    public float moveSlow;      // 减速 0~1, 1 为停住
    public bool coma;           // 昏迷
    public float totalTime;     // 持续时间
    public int dotDamage;       // 每次持续伤害
    public float dotCycle;      // 持续伤害间隔

    // Use this for initialization
    void Start()
    {
        target.debuffList.Add(this);
        target.refreshMoveSpeed();

        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, effectName);
        if (null != prefab)
        {
            GameObject effect = Instantiate<GameObject>(prefab);
            CommonUI.addChild(gameObject, effect);
        }

        if (dotDamage > 0)
        {
            StartCoroutine(doDotTask());
        }
        StartCoroutine(doDebuffTask());
    }

    IEnumerator doDotTask()
    {
        while (true)
        {
            yield return new WaitForSeconds(dotCycle);
            target.hurtOnce(dotDamage);
        }
    }

    IEnumerator doDebuffTask()
    {
        yield return new WaitForSeconds(totalTime);

        target.debuffList.Remove(this);
        target.refreshMoveSpeed();
        Destroy(gameObject);
    }
}
