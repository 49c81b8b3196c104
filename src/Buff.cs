using UnityEngine;
using System.Collections;

/// <summary>
/// A timed effect on the player, kept in MainSceneController.buffList while it lasts.
/// </summary>
public class Buff : MonoBehaviour
{
    public string buffName;
    public bool pursue;         // 子弹追踪
    public float totalTime;     // 持续时间

    // Use this for initialization
    void Start()
    {
        StartCoroutine(doBuffTask());
    }

    IEnumerator doBuffTask()
    {
        MainSceneController.current.buffList.Add(this);
        yield return new WaitForSeconds(totalTime);

        MainSceneController.current.buffList.Remove(this);
        Destroy(gameObject);
    }
}
