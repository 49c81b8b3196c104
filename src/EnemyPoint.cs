/*
 * Spawns waves of enemies around this point while the game is running. startSpawn restarts a
 * single coroutine that waits firstDelay, then repeatedly creates a random count of enemies of
 * random listed types and sleeps a random interval. Each enemy is scattered inside a box around
 * the point, turned toward the camera, and handed to the enemy AI manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyPoint : MonoBehaviour
{
    public MainSceneController sceneController;

    /// <summary>
    /// The interval and count ranges below are read in each wave, so they can be changed between
    /// waves.
    /// </summary>
    public float firstDelay;        // 开局延迟
    public float intervalMin;       // 刷出间隔最小值
    public float intervalMax;       // 刷出间隔最大值
    public int spawnCntMin;         // 刷怪数量最小值
    public int spawnCntMax;         // 刷怪数量最大值
    public float wideX;
    public float wideZ;
    /// <summary>
    /// Type ids picked uniformly per enemy; a null or empty list makes waves spawn nothing while
    /// the loop keeps running.
    /// </summary>
    public List<int> enemyTypes;

    private Coroutine spawnEnemyTask;

    // Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void startSpawn()
    {
        // Stopping first keeps at most one spawn coroutine per point.
        stopSpawn();

        spawnEnemyTask = StartCoroutine(doSpawnEnemyTask());
    }

    public void stopSpawn()
    {
        if (spawnEnemyTask != null)
        {
            StopCoroutine(spawnEnemyTask);
        }
    }

    IEnumerator doSpawnEnemyTask()
    {
        yield return new WaitForSeconds(firstDelay);

        // Checked after firstDelay and after each interval, so spawning ends at the first check
        // after the game stops.
        while (MainSceneController.current.isGaming) 
        {
            if (enemyTypes != null && enemyTypes.Count > 0)
            {
                // The int overload excludes its upper bound, hence +1: min 2 and max 4 give 2, 3
                // or 4 enemies.
                int spawnCnt = Random.Range(spawnCntMin, spawnCntMax + 1);
                for (int i = 0; i < spawnCnt; ++i)
                {
                    int idx = Random.Range(0, enemyTypes.Count);
                    int type = enemyTypes[idx];
                    createEnemy(type);
                }
            }

            // The float overload includes both ends, e.g. a random delay between intervalMin and
            // intervalMax.
            yield return new WaitForSeconds(Random.Range(intervalMin, intervalMax));
        }
    }

    private void createEnemy(int type)
    {
        GameObject prefab = Resources.Load("Prefab/Enemy") as GameObject;
        GameObject newObj = Instantiate<GameObject>(prefab);
        CommonUI.addChild(sceneController.enemyNode, newObj);
        // Offset is uniform in a 2·wideX by 2·wideZ box centred on the point, at the point's
        // height.
        newObj.transform.position = transform.position + new Vector3(Random.Range(-wideX, wideX), 0, Random.Range(-wideZ, wideZ));

        Enemy enemy = newObj.GetComponent<Enemy>();
        if (enemy != null)
        {
            enemy.sceneController = sceneController;
            enemy.enemyType = type;
            enemy.lookAt(sceneController.gameCamera.transform.position);

            EnemyAIManager.SharedEnemyAIManager().buildEnemyAI(enemy);
        }
    }
}
