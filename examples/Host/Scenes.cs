// The engine's part of the game: what its scene and prefab files would hold, built in code, with blank
// placeholders for the missing art, and the app root kept across scene loads.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>Registers the prefabs, clips and scenes, then builds the app root for the publisher.</summary>
    public static void setup(AppDelegate.kPublisher publisher, string ntpServer)
    {
        // Only iOSAppStore maps to the iPhone platform; every other publisher runs as Android.
        Engine.SetPlatform(publisher == AppDelegate.kPublisher.iOSAppStore ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android);
        // Assets come first because buildMainScene reads the bullet back with
        // Resources.Load("Prefab/Bullet"), a path registered there.
        registerAssets();
        Engine.RegisterScene(SceneName.main, buildMainScene);
        Engine.RegisterScene(SceneName.weaponShop, buildWeaponShopScene);
        Engine.Build(() =>
        {
            GameObject root = new GameObject("AppRoot");
            root.AddComponent<NotDestroy>();
            root.AddComponent<AppDelegate>().publisher = publisher;
            AudioPlayer audio = root.AddComponent<AudioPlayer>();
            // Sound and music get separate child objects, each with its own AudioSource, so the
            // two can play at once.
            audio.soundPlayer = child(root, "soundPlayer").AddComponent<AudioSource>();
            audio.musicPlayer = child(root, "musicPlayer").AddComponent<AudioSource>();
            root.AddComponent<GameCenterController>();
            root.AddComponent<NetworkTime>().server = ntpServer;
            root.AddComponent<IapController>();
        });
    }

    /// <summary>
    /// Creates an empty named object under parent at local position (x, y, z), the parent's origin
    /// by default, and returns it for the caller to add components.
    /// </summary>
    public static GameObject child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Shortcut for a child at the parent's origin carrying one new component T; it returns that
    /// component, not the object.
    /// </summary>
    private static T widget<T>(GameObject parent, string name) where T : Component => child(parent, name).AddComponent<T>();

    /// <summary>
    /// Makes an object named name and registers it with the engine under path, the path later given
    /// to Resources.Load.
    /// </summary>
    private static GameObject prefab(string path, string name)
    {
        GameObject go = new GameObject(name);
        Engine.RegisterAsset(path, go);
        return go;
    }

    /// <summary>
    /// Adds a child at height y under parent, on the given layer, with a sphere collider of the
    /// given radius.
    /// </summary>
    private static void sphere(GameObject parent, string name, float y, float radius, int layer)
    {
        GameObject go = child(parent, name, 0, y, 0);
        go.layer = layer;
        go.AddComponent<SphereCollider>().radius = radius;
    }

    private static void registerAssets()
    {
        int player = LayerMask.NameToLayer("Player");
        GameObject enemy = prefab("Prefab/Enemy", "Enemy");
        Enemy e = enemy.AddComponent<Enemy>();
        e.agent = enemy.AddComponent<NavMeshAgent>();
        // The agent stops once it is within 3 units of its destination.
        e.agent.stoppingDistance = 3;
        GameObject model = child(enemy, "Model");
        model.AddComponent<Animator>();
        e.model = model.AddComponent<EnemyModel>();
        // Body and head are separate spheres under Model: body centred 1 up with radius 0.5, head
        // 1.7 up with radius 0.3, so they overlap only between heights 1.4 and 1.5.
        sphere(model, "Body", 1f, 0.5f, player);
        sphere(model, "Head", 1.7f, 0.3f, player);

        GameObject bullet = prefab("Prefab/Bullet", "Bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Bullet>();

        // Six fixed sound names; the loop below adds one GunShoot_ clip per gun, giving twelve
        // clips in all.
        var sounds = new List<string> { "UltimateAutoAim", "UltimateFrozen", "HeadShot", "HitEnemy", "Explode", "UpgradeGun" };
        // the gun table's bullet ids are its gun ids
        foreach (int gunId in new[] { GunDefine.kWeaponID_Arrow_3101, GunDefine.kWeaponID_Launcher_3201, GunDefine.kWeaponID_Crossbow_3301,
            GunDefine.kWeaponID_RPG_3401, GunDefine.kWeaponID_BlackHole_3501, GunDefine.kWeaponID_Tesla_3601 })
        {
            // For each gun id: a shoot sound named after it, a gun model prefab with an Animator,
            // and a bullet model prefab with a 0.1 radius collider, all at paths ending in the id.
            sounds.Add("GunShoot_" + gunId);
            prefab("bundles/Gun/Prefabs/" + gunId, "Gun" + gunId).AddComponent<Animator>();
            prefab("bundles/Bullet/Prefabs/" + gunId, "BulletModel").AddComponent<SphereCollider>().radius = 0.1f;
        }
        foreach (string sound in sounds)
            Engine.RegisterAsset("Sound/" + sound, AudioClip.Create(sound, 1, 1, 44100, false));
        foreach (string effect in new[] { "HitEnemyEffect", "HitObstacleEffect", "RocketExplodeEffect", "UltimateFrozenEffect", "FrozenEffect", "BurnEffect", "AngryEffect" })
            prefab("bundles/Effects/Prefabs/" + effect, effect);
    }

    private static GameObject uiRoot()
    {
        GameObject root = new GameObject("UIRoot");
        root.AddComponent<UIRoot>().activeHeight = 720;
        GameObject cam = child(root, "UICamera");
        // The UI renders through its own orthographic camera, which carries NGUI's UICamera for
        // input.
        cam.AddComponent<Camera>().orthographic = true;
        cam.AddComponent<UICamera>();
        return root;
    }

    private static void buildMainScene()
    {
        GameObject ctrlObj = new GameObject("MainSceneController");
        MainSceneController ctrl = ctrlObj.AddComponent<MainSceneController>();
        ctrl.myBase = new GameObject("myBase").AddComponent<MyBase>();
        // The chained assignment sets hp to 1000 first and then hpMax to that same value, so the
        // base starts full.
        ctrl.myBase.hpMax = ctrl.myBase.hp = 1000;

        GameObject cam = new GameObject("gameCamera");
        // The MainCamera tag lets Camera.main find this camera; it sits at eye height 1.6.
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 1.6f, 0);
        cam.AddComponent<Camera>();
        ctrl.gameCamera = cam.AddComponent<FirstPersonCamera>();
        // Both move with the camera, 0.3 right and 0.3 down; bullets start 0.5 ahead and the gun
        // sits 0.3 ahead.
        ctrl.bulletOrigin = child(cam, "bulletOrigin", 0.3f, -0.3f, 0.5f).transform;
        ctrl.gun = child(cam, "gun", 0.3f, -0.3f, 0.3f).AddComponent<Gun>();

        ctrl.bulletCacheNode = new GameObject("bulletCacheNode");
        ctrl.enemyNode = new GameObject("enemyNode");
        // The as cast gives null if what is loaded is missing or not a GameObject.
        ctrl.bulletPrefab = Resources.Load("Prefab/Bullet") as GameObject;

        GameObject ui = uiRoot();
        ctrl.aimStarChargeCircle = widget<UISprite>(ui, "aimStarChargeCircle");
        ctrl.aimStarChargeCircle.enabled = false;
        ctrl.aimStarHit = widget<UISprite>(ui, "aimStarHit").gameObject;
        ctrl.fireBtn = widget<UISprite>(ui, "fireBtn").gameObject;
        ctrl.skillBtn = widget<UISprite>(ui, "skillBtn").gameObject;

        ctrl.enemyPoints = new List<EnemyPoint>();
        // Two spawn points: i = 0 gives (0, 0, 30) with firstDelay 1 and wideX 0, i = 1 gives (8,
        // 0, 40) with firstDelay 2 and wideX 3; both spawn 1 to 2 enemies with intervals of 4 to
        // 8.
        for (int i = 0; i < 2; i++)
        {
            EnemyPoint point = new GameObject("enemyPoint" + (i + 1)).AddComponent<EnemyPoint>();
            // the first point lies straight ahead of the camera, the second to its right
            point.transform.position = new Vector3(i * 8, 0, 30 + i * 10);
            point.sceneController = ctrl;
            point.firstDelay = 1 + i;
            point.intervalMin = 4;
            point.intervalMax = 8;
            point.spawnCntMin = 1;
            point.spawnCntMax = 2;
            point.wideX = i * 3;
            point.wideZ = 3;
            // Types 1 to 3 are exactly the ones EnemyAIManager has AI templates for.
            point.enemyTypes = new List<int> { 1, 2, 3 };
            ctrl.enemyPoints.Add(point);
        }
    }

    /// <summary>
    /// Builds one stat's upgrade row under panel: a bar and an upBar, a price label, and the
    /// upNode, maxNode and lockNode objects.
    /// </summary>
    private static GunListPanel.UpgradeItem upgradeItem(GameObject panel, string name)
    {
        GameObject item = child(panel, name);
        return new GunListPanel.UpgradeItem
        {
            bar = widget<UIProgressBar>(item, "bar"),
            upBar = widget<UIProgressBar>(item, "upBar"),
            priceLabel = widget<UILabel>(item, "priceLabel"),
            upNode = child(item, "upNode"),
            maxNode = child(item, "maxNode"),
            lockNode = child(item, "lockNode"),
        };
    }

    private static void buildWeaponShopScene()
    {
        GameObject ui = uiRoot();
        WeaponShopSceneController ctrl = child(ui, "WeaponShopSceneController").AddComponent<WeaponShopSceneController>();
        ctrl.backBtn = widget<UISprite>(ui, "backBtn").gameObject;

        GameObject panelObj = child(ui, "gunPanel");
        GunListPanel panel = ctrl.gunPanel = panelObj.AddComponent<GunListPanel>();
        panel.scrollview = child(panelObj, "scrollview").AddComponent<MyScrollView>();
        GameObject container = child(panel.scrollview.gameObject, "container");
        container.AddComponent<UICenterOnChild>();
        // MyScrollView looks for its UICenterOnChild on this container object.
        panel.scrollview.container = container.transform;

        // The item template is a child of the panel, holding a GunListPanelItem with its gunSp
        // sprite; it is deactivated so the template itself is not shown.
        panel.itemPrefab = child(panelObj, "itemPrefab");
        panel.itemPrefab.AddComponent<GunListPanelItem>().gunSp = widget<UISprite>(panel.itemPrefab, "gunSp");
        panel.itemPrefab.SetActive(false);

        panel.gunNameLabel = widget<UILabel>(panelObj, "gunNameLabel");
        panel.descriptionLabel = widget<UILabel>(panelObj, "descriptionLabel");
        // One upgrade row per upgradable GunInfo stat: damage, interval, charge time and shoot
        // power, each with its own button below.
        panel.damageUpItem = upgradeItem(panelObj, "damageUpItem");
        panel.intervalUpItem = upgradeItem(panelObj, "intervalUpItem");
        panel.chargeTimeUpItem = upgradeItem(panelObj, "chargeTimeUpItem");
        panel.shootPowerUpItem = upgradeItem(panelObj, "shootPowerUpItem");
        panel.damageUpBtn = widget<UISprite>(panelObj, "damageUpBtn").gameObject;
        panel.intervalUpBtn = widget<UISprite>(panelObj, "intervalUpBtn").gameObject;
        panel.chargeTimeUpBtn = widget<UISprite>(panelObj, "chargeTimeUpBtn").gameObject;
        panel.shootPowerUpBtn = widget<UISprite>(panelObj, "shootPowerUpBtn").gameObject;
        panel.selectBtn = widget<UISprite>(panelObj, "selectBtn").gameObject;
        panel.unlockBtn = widget<UISprite>(panelObj, "unlockBtn").gameObject;
        panel.iapUnlockBtn = widget<UISprite>(panelObj, "iapUnlockBtn").gameObject;
        // The two unlock price labels are children of their buttons, not of the panel.
        panel.unlockPriceLabel = widget<UILabel>(panel.unlockBtn, "unlockPriceLabel");
        panel.iapUnlockPriceLabel = widget<UILabel>(panel.iapUnlockBtn, "iapUnlockPriceLabel");

        MoneyNode money = child(ui, "MoneyNode").AddComponent<MoneyNode>();
        // MoneyNode.Start fills this label from UserData.current.coin, so that must be loaded
        // before the scene starts.
        money.coinLabel = widget<UILabel>(money.gameObject, "coinLabel");
    }
}
