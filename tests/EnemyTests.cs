/*
 * Checks enemy behaviour in the main scene. Enemies walk toward the base and stop there. Enemy
 * types 1 to 3 each react to being hurt in their own way. A killed enemy dies, is counted once and
 * is then removed.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Reads the current animation state from the Animator on the enemy's model.
    /// </summary>
    private static string act(Enemy e) => e.model.GetComponent<Animator>().state;

    [Fact]
    public void EnemiesWalkToTheBaseAndStopThere()
    {
        Game.start(SceneName.main);
        Enemy enemy = Game.spawn(1, new Vector3(0, 0, 10));
        Game.wait(1);
        // A type-1 enemy started at z 10 is expected between 8.3 and 8.7 after 1 s, about 1.5
        // units a second; by 7 s it has stopped at z 3, within two decimals.
        Assert.InRange(enemy.transform.position.z, 8.3f, 8.7f);
        Assert.Equal("Walk", act(enemy));
        Game.wait(6);
        Assert.Equal(3, enemy.transform.position.z, 2);
    }

    [Fact]
    public void HurtReactionsFollowTheEnemysType()
    {
        Game.start(SceneName.main);
        Enemy plain = Game.spawn(1, new Vector3(-10, 0, 30));
        Enemy angry = Game.spawn(2, new Vector3(0, 0, 30));
        Enemy dodger = Game.spawn(3, new Vector3(10, 0, 30));
        plain.hurtOnce(10);
        dodger.hurtOnce(10);
        Game.wait(0.5f);
        Assert.Equal("Hurt", act(plain));
        Assert.True(plain.agent.isStopped);
        // Type 1 stands still while hurt, then walks on toward lower z once the hurt ends. Type 3
        // stays hurting past 1.5 s and side-steps more than 1.5 units in x.
        float z = plain.transform.position.z;
        Vector3 before = dodger.transform.position;
        Game.wait(1);
        Assert.False(plain.isHurting);
        Assert.True(plain.transform.position.z < z);
        Assert.True(dodger.isHurting);
        Game.wait(2);
        Assert.False(dodger.isHurting);
        Assert.True(Mathf.Abs(dodger.transform.position.x - before.x) > 1.5f);

        // Type 2 speeds up to 5 after the first hit, and after the second hit 5 has become its
        // moveSpeed as well.
        angry.hurtOnce(10);
        Game.wait(1.5f);
        Assert.Equal(5f, angry.agent.speed);
        angry.hurtOnce(10);
        Game.wait(1.5f);
        Assert.Equal(5f, angry.moveSpeed);
    }

    [Fact]
    public void AKilledEnemyDiesIsCountedAndRemoved()
    {
        Game.start(SceneName.main);
        Enemy enemy = Game.spawn(2, new Vector3(0, 0, 20));
        enemy.hurtOnce(enemy.hpMax, isInstantKill: true);
        Game.wait(0.5f);
        Assert.True(enemy.isDying);
        Assert.Equal("Die", act(enemy));
        Assert.Equal(1, UserData.load().totalKill);
        // Hurting a dying enemy adds no second kill; UserData.load reading 1 shows the first kill
        // was saved.
        enemy.hurtOnce(10);
        Assert.Equal(1, UserData.current.totalKill);
        Game.wait(2);
        Assert.True(enemy == null);
    }
}
