/*
 * Drives the main scene through button commands, camera aim and spawned enemies. Holding fire
 * charges a shot, and releasing it fires bullets taken from a pool of 50, which come back after a
 * hit, an obstacle or leaving range. It also checks head-shot damage, gun specialities, the pursue
 * buff, each gun's skill and enemy spawning. The helpers aim the camera, fire with a given hold
 * time and switch guns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainSceneTests
{
    private static Gun gun => Game.main.gun;
    /// <summary>
    /// Counts the bullets resting under the cache node; a full pool is 50, so 49 means one bullet
    /// is in flight.
    /// </summary>
    private static int pooled => Game.main.bulletCacheNode.transform.childCount;

    private static void look(float x, float y, float z) => Game.main.gameCamera.transform.LookAt(new Vector3(x, y, z));

    /// <summary>
    /// Holds the fire button by command for hold seconds, releases it, and runs one frame at 30 fps
    /// so the shot leaves.
    /// </summary>
    private static void fire(float hold)
    {
        Program.run(new[] { "press", "fireBtn" });
        Game.wait(hold);
        Program.run(new[] { "release", "fireBtn" });
        Engine.Frame(1f / 30);
    }

    /// <summary>
    /// Reloads the gun with the given id, then sets its speciality chance; tests that need the
    /// speciality to act pass 1. A frame then runs so the change is in place.
    /// </summary>
    private static void useGun(int gunId, float specialityChance = 0)
    {
        gun.reload(gunId);
        gun.gunInfo.specialityChance = specialityChance;
        Engine.Frame(1f / 30);
    }

    [Fact]
    public void HoldingFireChargesThenReleasingFiresAPooledVolleyWithTheChargesPower()
    {
        Game.start(SceneName.main);
        UISprite circle = Game.main.aimStarChargeCircle;
        Program.run(new[] { "press", "fireBtn" });
        Game.wait(0.5f);
        Assert.True(circle.enabled);
        // After 0.5 s of holding, the circle's scale is about 0.5, so it grows with the charge
        // time.
        Assert.InRange(circle.transform.localScale.x, 0.45f, 0.55f);

        Program.run(new[] { "release", "fireBtn" });
        Engine.Frame(1f / 30);
        Assert.False(circle.enabled);
        Assert.Equal(49, pooled);
        Bullet bullet = Object.FindObjectsOfType<Bullet>().Single();
        // One bullet has left the pool of 50, and at half charge its speed is expected between 45
        // and 52.
        Assert.InRange(bullet.GetComponent<Rigidbody>().velocity.magnitude, 45, 52);

        // a press during the cooldown (0.8 s) charges only once it ends
        Program.run(new[] { "press", "fireBtn" });
        Game.wait(0.5f);
        Assert.False(circle.enabled);
        // 0.5 + 0.4 s is past the 0.8 s cooldown, so charging has begun.
        Game.wait(0.4f);
        Assert.True(circle.enabled);
    }

    [Fact]
    public void MultipleShootFiresTwoExtraVolleys()
    {
        Game.start(SceneName.main);
        useGun(GunDefine.kWeaponID_Crossbow_3301, 1);
        fire(0.2f);
        // Three volleys of one bullet each leave 47 of the 50 in the pool.
        Assert.Equal(47, pooled);
    }

    [Fact]
    public void BallisticBodyHitDealsDamageChargesTheSkillAndRecyclesTheBullet()
    {
        Game.start(SceneName.main);
        useGun(GunDefine.kWeaponID_Arrow_3101);
        Enemy enemy = Game.spawn(1, new Vector3(0, 0, 15));
        look(0, 1, 15);
        fire(1.1f);
        Game.wait(0.5f);
        // An untouched type-1 enemy has 300 hp (the rock case below shows this), so this body hit
        // took 100. It adds 0.01 energy, and the bullet is back in the pool.
        Assert.Equal(200, enemy.hp);
        Assert.Equal(0.01f, Game.main.skillEnergy, 3);
        Assert.Equal(50, pooled);
    }

    [Fact]
    public void InstantRayHeadShotDealsTripleDamage()
    {
        Game.start(SceneName.main);
        useGun(GunDefine.kWeaponID_Tesla_3601);
        Enemy enemy = Game.spawn(3, new Vector3(0, 0, 20));
        look(0, 1.7f, 20);
        fire(0.1f);
        Engine.Frame(1f / 30);
        // Aimed at head height 1.7, the shot takes 3 × 150 from a type-3 enemy's 600, leaving 150,
        // and adds 0.03 energy, three times the arrow's body hit.
        Assert.Equal(600 - 3 * 150, enemy.hp);
        Assert.Equal(0.03f, Game.main.skillEnergy, 3);
        Assert.True(Game.main.aimStarHit.activeSelf);
    }

    [Fact]
    public void BulletsAreRecycledOnObstaclesAndOutOfRange()
    {
        Game.start(SceneName.main);
        useGun(GunDefine.kWeaponID_Arrow_3101);
        Enemy enemy = Game.spawn(1, new Vector3(0, 0, 15));
        GameObject rock = new GameObject("rock");
        rock.layer = LayerMask.NameToLayer("Environment");
        // A radius-1 rock on the Environment layer sits at z 6 on the line of fire. The arrow
        // comes back to the pool within 0.3 s, and the enemy keeps its 300 hp.
        rock.transform.position = new Vector3(0, 1.2f, 6);
        rock.AddComponent<SphereCollider>().radius = 1;
        look(0, 1, 15);
        fire(1.1f);
        Game.wait(0.3f);
        Assert.Equal(50, pooled);
        Assert.Equal(300, enemy.hp);

        // Aimed high, the bullet hits nothing. It is still out after 0.3 s and is back in the pool
        // by 1.8 s, once it has left range.
        look(0, 30, 10);
        fire(1.1f);
        Game.wait(0.3f);
        Assert.Equal(49, pooled);
        Game.wait(1.5f);
        Assert.Equal(50, pooled);
    }

    [Fact]
    public void SpecialitiesActOnTheEnemyHit()
    {
        Game.start(SceneName.main);
        look(0, 1, 20);

        useGun(GunDefine.kWeaponID_Arrow_3101, 1);
        Enemy killed = Game.spawn(3, new Vector3(0, 0, 20));
        fire(1.1f);
        Game.wait(0.5f);
        Assert.True(killed.isDying);
        // The 2 s waits let each enemy be removed or its effect end before the next gun and enemy
        // are set up.
        Game.wait(2);

        useGun(GunDefine.kWeaponID_BlackHole_3501, 1);
        Enemy iced = Game.spawn(3, new Vector3(0, 0, 20));
        fire(1.3f);
        Game.wait(0.5f);
        Assert.Equal("Icy", iced.debuffList.Single().debuffName);
        // Icy halves the agent's speed and is gone within 3 s, restoring the full moveSpeed.
        Assert.Equal(iced.moveSpeed * 0.5f, iced.agent.speed, 3);
        Game.wait(3);
        Assert.Empty(iced.debuffList);
        Assert.Equal(iced.moveSpeed, iced.agent.speed, 3);

        useGun(GunDefine.kWeaponID_Launcher_3201, 1);
        Enemy burnt = Game.spawn(3, new Vector3(0, 0, 20));
        fire(1.6f);
        Game.wait(0.3f);
        int afterHit = burnt.hp;
        Game.wait(1.1f);
        // The burn takes 66 hp in the 1.1 s after the hit.
        Assert.Equal(afterHit - 66, burnt.hp);

        useGun(GunDefine.kWeaponID_RPG_3401, 1);
        Enemy near = Game.spawn(3, new Vector3(5, 0, 20));
        Enemy far = Game.spawn(3, new Vector3(-20, 0, 20));
        int nearHp = near.hp;
        fire(1.9f);
        Game.wait(0.5f);
        // The RPG blast takes 250 from the enemy 5 units to the side and leaves the one 20 units
        // off at its full 600.
        Assert.Equal(nearHp - 250, near.hp);
        Assert.Equal(600, far.hp);
    }

    [Fact]
    public void PursuingBulletsHomeOnTheNearestEnemyWhileTheBuffLasts()
    {
        Game.start(SceneName.main);
        useGun(GunDefine.kWeaponID_Arrow_3101);
        Enemy enemy = Game.spawn(1, new Vector3(4, 0, 12));
        // Full energy lets the skill button give the pursue buff, which spends all the energy.
        Game.main.skillEnergy = 1;
        Game.click("skillBtn");
        Engine.Frame(1f / 30);
        Assert.Equal(0, Game.main.skillEnergy);
        Assert.True(Game.main.buffList.Single().pursue);

        look(0, 3, 20);
        fire(0.2f);
        Bullet bullet = Object.FindObjectsOfType<Bullet>().Single();
        // The camera aims away from the enemy, yet the bullet gets the enemy's head as its target
        // and kills it within 1.5 s; the buff is gone within another 14 s.
        Assert.Equal(enemy.findEnemyHead(), bullet.pursueTarget);
        Game.wait(1.5f);
        Assert.Equal(0, enemy.hp);
        Game.wait(14);
        Assert.Empty(Game.main.buffList);
    }

    [Fact]
    public void SkillsHurtTheEnemiesTheirShapesReach()
    {
        Game.start(SceneName.main);
        // Fixes the random sequence so the skills below give the same results on every run.
        Random.InitState(7);
        Game.main.skillEnergy = 0.5f;
        useGun(GunDefine.kWeaponID_RPG_3401);
        Enemy inCircle = Game.spawn(3, new Vector3(0, 0, 25));
        Enemy outside = Game.spawn(3, new Vector3(0, 0, 40));
        Game.click("skillBtn");
        // At half energy the skill button does nothing. At full energy it casts the RPG skill,
        // which reaches the enemy at z 25 but not the one at z 40.
        Assert.Equal(600, inCircle.hp);
        Game.main.skillEnergy = 1;
        Game.click("skillBtn");
        Assert.True(inCircle.isDying);
        Assert.False(outside.isDying);

        useGun(GunDefine.kWeaponID_BlackHole_3501);
        // castSkill is called on the gun directly, so no energy is needed; the black hole leaves
        // the enemy at z 40 in a coma with agent speed 0.
        gun.castSkill();
        Engine.Frame(1f / 30);
        Assert.True(outside.isComa());
        Assert.Equal(0, outside.agent.speed);

        useGun(GunDefine.kWeaponID_Tesla_3601);
        Enemy first = Game.spawn(1, new Vector3(0, 0, 10));
        Enemy jumped = Game.spawn(1, new Vector3(5, 0, 15));
        gun.castSkill();
        // The Tesla skill kills both nearby type-1 enemies, the one at z 10 and the one 5 units
        // aside and further out, but not the enemy at z 40.
        Assert.True(first.isDying && jumped.isDying);
        Assert.False(outside.isDying);

        useGun(GunDefine.kWeaponID_Launcher_3201);
        // The launcher skill, aimed at the z 40 enemy at head height, kills it within 8 s, and the
        // crossbow skill kills an enemy at z 10 within 15 s.
        look(0, 1.6f, 40);
        gun.castSkill();
        Game.wait(8);
        Assert.True(outside.isDying);

        useGun(GunDefine.kWeaponID_Crossbow_3301);
        Enemy rained = Game.spawn(1, new Vector3(0, 0, 10));
        gun.castSkill();
        Game.wait(15);
        Assert.True(rained.isDying);
    }

    [Fact]
    public void EnemyPointsSpawnWhileTheGameRuns()
    {
        Game.start(SceneName.main);
        Game.wait(3);
        Enemy[] enemies = Game.main.enemyNode.GetComponentsInChildren<Enemy>();
        Assert.NotEmpty(enemies);
        Assert.All(enemies, e => Assert.Contains(e.enemyType, new[] { 1, 2, 3 }));

        // With isGaming false, no more enemies spawn; the count under the enemy node stays the
        // same over 10 s.
        Game.main.isGaming = false;
        Game.wait(10);
        Assert.Equal(enemies.Length, Game.main.enemyNode.transform.childCount);
    }
}
