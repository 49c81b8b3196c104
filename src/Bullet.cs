/*
 * Drives one pooled projectile from launch to impact. Gun fills in gun and pursueTarget, calls
 * initModel once when preloading, then calls shoot with a charge rate. A bullet either flies under
 * physics or steers toward its target, and a non-ballistic gun resolves it with one raycast.
 * Collisions and triggers both go to hitObj, which deals damage, charges the skill meter, rolls
 * the gun's speciality and returns the bullet to the gun's pool. A bullet that flies beyond
 * shootRange is also returned to the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Owning gun; its gunInfo supplies model id, damage, range, gravity and speciality, and its
    /// pool takes the bullet back.
    /// </summary>
    public Gun gun;

    /// <summary>
    /// Visual child built by initModel; shoot also uses its Collider to choose trigger or solid
    /// contact.
    /// </summary>
    public GameObject model;

    /// <summary>
    /// When set before shoot, the bullet homes on this transform instead of flying ballistically.
    /// </summary>
    public Transform pursueTarget;

	// Use this for initialization
	protected virtual void Start ()
    {
    }
	
	// Update is called once per frame
    protected virtual void Update()
    {
    }

    /// <summary>
    /// Replaces any previous model with a fresh instance of the prefab keyed by the gun's bulletId;
    /// if the prefab cannot be loaded the old model is still destroyed and model keeps a destroyed
    /// reference.
    /// </summary>
    public void initModel()
    {
        if (model != null)
        {
            Destroy(model);
        }
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.bullet, gun.gunInfo.bulletId.ToString());
        if (null == prefab)
        {
            return;
        }
        model = Instantiate(prefab);
        CommonUI.addChild(gameObject, model);
    }

    // chargeRate: 0~1
    public void shoot(float chargeRate)
    {
        // A homing bullet is moved by hand, so it goes kinematic and its collider becomes a
        // trigger; hits then arrive through OnTriggerEnter instead of OnCollisionEnter.
        if (pursueTarget != null)
        {
            GetComponent<Rigidbody>().isKinematic = true;
            model.GetComponent<Collider>().isTrigger = true;
        }
        else
        {
            GetComponent<Rigidbody>().isKinematic = false;
            model.GetComponent<Collider>().isTrigger = false;
        }

        if (gun.gunInfo.ballistic)
        {
            Rigidbody r = GetComponent<Rigidbody>();
            FirstPersonCamera gameCamera = MainSceneController.current.gameCamera;
            // Impulse scales linearly with charge, e.g. shootPower 50 and chargeRate 0.6 give an
            // impulse of 30 along the bullet's forward.
            Vector3 force = transform.forward * gun.gunInfo.shootPower * chargeRate;
            r.AddForce(force, ForceMode.Impulse);

            if (null != pursueTarget)
            {
                StartCoroutine(doPersueTask());
            }
            else
            {
                StartCoroutine(doFlyTask());
            }
        }
        else
        {
            // Hitscan path: the bullet is placed at the first collider along its forward ray, with
            // no distance limit.
            Ray r = new Ray(transform.position, transform.forward);
            RaycastHit hit;

            if (Physics.Raycast(r, out hit, float.PositiveInfinity))
            {
                UnityEngine.Debug.Log("hit obj = " + hit.collider.name);
                Debug.DrawLine(r.origin, hit.point, Color.red);

                transform.position = hit.point;
            }
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        UnityEngine.Debug.Log("on collision enter");
        hitObj(collisionInfo.gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        UnityEngine.Debug.Log("on trigger enter");
        hitObj(other.gameObject);
    }

    //========================================================================
    // 碰撞检查
    private void hitObj(GameObject obj)
    {
        // Only objects on the "Player" layer are checked for an Enemy in their parents; anything
        // else counts as an obstacle.
        if (LayerMask.NameToLayer("Player") == obj.layer)
        {
            Enemy enemy = obj.GetComponentInParent<Enemy>();
            if (enemy != null)
            {
                playHitEnemyEffect();
                MainSceneController.current.showAimStartHit();

                // A child collider named "Head" triples damage and charges the skill meter three
                // times as much, e.g. damage 20 deals 60 and adds 0.03 instead of 20 and 0.01.
                if (obj.name.Equals("Head"))
                {
                    enemy.hurtOnce(gun.gunInfo.damage * 3, isHeadShot: true);
                    MainSceneController.current.chargeSkill(0.03f);

                    AudioPlayer.current.playSound("HeadShot", 1f);
                }
                else
                {
                    enemy.hurtOnce(gun.gunInfo.damage);
                    MainSceneController.current.chargeSkill(0.01f);

                    AudioPlayer.current.playSound("HitEnemy", 1f);
                }

                // cast speciality
                switch (gun.gunInfo.speciality)
                {
                    case GunInfo.kSpeciality.instantKill:
                        castSpeciality_instantKill(enemy);
                        break;

                    case GunInfo.kSpeciality.icy:
                        castSpeciality_icy(enemy);
                        break;

                    case GunInfo.kSpeciality.burn:
                        castSpeciality_burn(enemy);
                        break;

                    case GunInfo.kSpeciality.explode:
                        castSpeciality_explode(enemy);
                        break;

                    default:
                        break;
                }
            }

            // recycle
            gun.recycleBullet(this);
        }
        else
        {
            playHitObstacleEffect();
            gun.recycleBullet(this);
        }
    }

    private List<Enemy> findNearEnemies(float range)
    {
        List<Enemy> nearEnemyList = new List<Enemy>();

        GameObject enemyNode = MainSceneController.current.enemyNode;
        Enemy[] components = enemyNode.GetComponentsInChildren<Enemy>();
        if (components != null)
        {
            for (int i = 0; i < components.Length; ++i)
            {
                Enemy enemy = components[i];

                Vector3 dst = enemy.transform.position;
                dst.y = Mathf.Clamp(transform.position.y, dst.y, dst.y + enemy.height);

                float dis = Vector3.Distance(transform.position, dst);
                if (dis <= range)
                {
                    nearEnemyList.Add(enemy);
                }
            }
        }
        return nearEnemyList;
    }

    /// <summary>
    /// Runs every frame while the bullet is active; recycling deactivates the object, which ends
    /// the loop.
    /// </summary>
    private IEnumerator doFlyTask()
    {
        Rigidbody rigidbody = GetComponent<Rigidbody>();
        float bulletGravity = gun.gunInfo.bulletGravity;
        Vector3 gravity = -Vector3.up * bulletGravity;

        while (gameObject.activeSelf)
        {
            // With bulletGravity 0 the bullet keeps a straight line and its facing is not updated.
            if (bulletGravity > 0f)
            {
                rigidbody.AddForce(gravity, ForceMode.Force);
                // Turns the bullet to face its velocity so the model follows the arc.
                if ( rigidbody.velocity.magnitude > 0f )
                    transform.forward = rigidbody.velocity.normalized;
            }

            // Range is measured from the shared bullet origin, not from where this bullet started.
            float distance = Vector3.Distance(transform.position, MainSceneController.current.bulletOrigin.position);
            if (distance > gun.gunInfo.shootRange)
            {
                gun.recycleBullet(this);
            }

            yield return 0;
        }
    }

    /// <summary>
    /// Homing moves 0.5 units along local forward every frame, e.g. 30 units per second at 60
    /// frames per second; if the target becomes null the bullet keeps its last heading.
    /// </summary>
    private IEnumerator doPersueTask()
    {
        float speed = 0.5f;
        while (gameObject.activeSelf)
        {
            if (pursueTarget != null)
            {
                transform.LookAt(pursueTarget.position);
            }
            transform.Translate(0, 0, speed);

            yield return 0;
        }
    }

    //========================================================================

    private void playHitEnemyEffect()
    {
        // Each effect is created under the bullet and then detached, so it outlives the bullet
        // being pooled and destroys itself after its timeout.
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, "HitEnemyEffect");
        if (null != prefab)
        {
            GameObject effect = Instantiate<GameObject>(prefab);
            CommonUI.addChild(gameObject, effect);
            effect.transform.parent = null;
            Destroy(effect, 1f);
        }
    }

    private void playHitObstacleEffect()
    {
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, "HitObstacleEffect");
        if (null != prefab)
        {
            GameObject effect = Instantiate<GameObject>(prefab);
            CommonUI.addChild(gameObject, effect);
            effect.transform.parent = null;
            Destroy(effect, 1f);
        }
    }

    /// <summary>
    /// Uses a 2-second lifetime and also plays the "Explode" sound at half volume.
    /// </summary>
    private void playExplodeEffect()
    {
        GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, "RocketExplodeEffect");
        if (null != prefab)
        {
            GameObject effect = Instantiate<GameObject>(prefab);
            CommonUI.addChild(gameObject, effect);
            effect.transform.parent = null;
            Destroy(effect, 2f);
        }

        AudioPlayer.current.playSound("Explode", 0.5f);
    }
    //========================================================================

    /// <summary>
    /// 特技：即死
    /// </summary>
    /// <param name="enemy"></param>
    private void castSpeciality_instantKill(Enemy enemy)
    {
        // Random.value is in [0,1], so specialityChance 0.25 succeeds about one hit in four; the
        // enemy takes damage equal to its hpMax.
        if (Random.value < gun.gunInfo.specialityChance)
        {
            enemy.hurtOnce(enemy.hpMax, isInstantKill: true);
        }
    }

    /// <summary>
    /// 特技：冰冻
    /// </summary>
    /// <param name="enemy"></param>
    private void castSpeciality_icy(Enemy enemy)
    {
        if (Random.value < gun.gunInfo.specialityChance)
        {
            // Skips when the enemy already has a debuff slowing by more than 0.5; an earlier Icy
            // debuff (exactly 0.5) does not block, so Icy can stack, while the Frozen ultimate (1)
            // does.
            foreach (Debuff debuff in enemy.debuffList)
            {
                if (debuff.moveSlow > 0.5f)
                {
                    return;
                }
            }

            // The debuff lives on its own object under the enemy's body transform, so it moves
            // with that body.
            GameObject newObj = new GameObject("Debuff");
            Transform trans = enemy.findEnemyBody();
            newObj.transform.position = trans.position;
            newObj.transform.parent = trans;

            Debuff buff = newObj.AddComponent<Debuff>();
            buff.debuffName = "Icy";
            buff.effectName = "FrozenEffect";
            buff.target = enemy;
            buff.moveSlow = 0.5f;
            buff.totalTime = 3;
        }
    }

    /// <summary>
    /// 特技：灼烧
    /// </summary>
    /// <param name="enemy"></param>
    private void castSpeciality_burn(Enemy enemy)
    {
        if (Random.value < gun.gunInfo.specialityChance)
        {
            GameObject newObj = new GameObject("Debuff");
            Transform trans = enemy.findEnemyBody();
            newObj.transform.position = trans.position;
            newObj.transform.parent = trans;
            
            Debuff buff = newObj.AddComponent<Debuff>();
            buff.debuffName = "Burn";
            buff.effectName = "BurnEffect";
            buff.target = enemy;
            // Burn ticks a third of gun damage, floored, e.g. damage 20 gives 6 per tick, once per
            // second for 3 seconds.
            buff.dotDamage = Mathf.FloorToInt(gun.gunInfo.damage * 0.33f);
            buff.dotCycle = 1;
            buff.totalTime = 3;
        }
    }

    /// <summary>
    /// 特技：爆炸
    /// </summary>
    /// <param name="enemy"></param>
    private void castSpeciality_explode(Enemy enemy)
    {
        if (Random.value < gun.gunInfo.specialityChance)
        {
            // play effect
            playExplodeEffect();

            // find enemies near target
            List<Enemy> nearEnemies = findEnemiesNearTarget(enemy, 8);
            // Splash hits every other enemy within 8 units of the struck one for full gun damage;
            // the struck enemy is excluded because it was already damaged in hitObj.
            if (nearEnemies.Count > 0)
            {
                foreach (Enemy enemy2 in nearEnemies)
                {
                    enemy2.hurtOnce(Mathf.FloorToInt(gun.gunInfo.damage * 1f));
                    MainSceneController.current.chargeSkill(0.01f);
                }
            }
        }
    }

    /// <summary>
    /// Collects every Enemy under the scene's enemy node whose pivot lies within range of the
    /// target's pivot, skipping the target itself.
    /// </summary>
    private List<Enemy> findEnemiesNearTarget(Enemy target, float range)
    {
        List<Enemy> nearEnemyList = new List<Enemy>();

        Vector3 enemyPos1 = target.transform.position;
        GameObject enemyNode = MainSceneController.current.enemyNode;
        Enemy[] components = enemyNode.GetComponentsInChildren<Enemy>();
        if (components != null)
        {
            for (int i = 0; i < components.Length; ++i)
            {
                Enemy enemy2 = components[i];
                if ( enemy2.Equals(target) )
                {
                    continue;
                }

                Vector3 enemyPos2 = enemy2.transform.position;

                float dis = Vector3.Distance(enemyPos1, enemyPos2);
                if (dis <= range)
                {
                    nearEnemyList.Add(enemy2);
                }
            }
        }
        return nearEnemyList;
    }
}
