// Starts the game as the example host does, one scene a test, and drives it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static void start(string scene, AppDelegate.kPublisher publisher = AppDelegate.kPublisher.androidGooglePlay)
    {
        Engine.Reset();
        Social.Reset();
        Billing.Store.AnswerPaid = false;
        Scenes.setup(publisher, "127.0.0.1");
        SceneManager.LoadScene(scene);
        Program.wait(0.1f);
    }

    public static void wait(float seconds) => Program.wait(seconds);

    public static GameObject find(string name) => GameObject.Find(name);

    public static string text(string name) => find(name).GetComponent<UILabel>().text;

    public static void click(string name) => Program.run(new[] { "click", name });

    public static MainSceneController main => MainSceneController.current;

    /// <summary>Stops the scene's random spawning and spawns one enemy of the type at the point, through an EnemyPoint.</summary>
    public static Enemy spawn(int type, Vector3 position)
    {
        List<EnemyPoint> points = main.enemyPoints;
        foreach (EnemyPoint p in points) p.stopSpawn();
        EnemyPoint point = points[0];
        point.transform.position = position;
        point.firstDelay = 0;
        point.spawnCntMin = point.spawnCntMax = 1;
        point.wideX = point.wideZ = 0;
        point.enemyTypes = new List<int> { type };
        point.startSpawn();
        Engine.Frame(1f / 30);
        point.stopSpawn();
        Engine.Frame(1f / 30);
        Transform node = main.enemyNode.transform;
        return node.GetChild(node.childCount - 1).GetComponent<Enemy>();
    }
}
