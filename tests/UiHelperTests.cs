/*
 * Exercises the UI helper extensions and CommonUI utilities inside a started main scene. Each test
 * builds its own GameObjects and puts back the shared state it changes, such as screen size,
 * localization entries and UICamera selection, so later tests see the defaults.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class UiHelperTests
{
    [Fact]
    public void AddChildSetVisibleAndChangeLayerShapeTheTree()
    {
        Game.start(SceneName.main);
        GameObject parent = new GameObject("parent"), item = new GameObject("item");
        parent.transform.position = new Vector3(1, 2, 3);
        parent.transform.localScale = new Vector3(2, 2, 2);
        item.transform.localEulerAngles = new Vector3(10, 20, 30);

        // addChild resets the child's local transform: its world position equals the parent's, its
        // rotation is cleared, and its local scale is one even under the parent's scale of 2.
        parent.addChild(item);
        Assert.Equal(new Vector3(1, 2, 3), item.transform.position);
        Assert.Equal(Vector3.forward, item.transform.forward);
        Assert.Equal(Vector3.one, item.transform.localScale);

        // Hiding keeps the object active and only zeroes its scale.
        item.setVisible(false);
        Assert.True(item.activeSelf && item.transform.localScale == Vector3.zero);
        item.setVisible(true);
        Assert.Equal(Vector3.one, item.transform.localScale);

        GameObject leaf = Scenes.child(item, "leaf");
        // Without the recursive flag only the parent moves to layer 5; with it, child and
        // grandchild follow to 9.
        parent.changeLayer(5, false);
        Assert.Equal((5, 0), (parent.layer, item.layer));
        parent.changeLayer(9, true);
        Assert.Equal((9, 9, 9), (parent.layer, item.layer, leaf.layer));
    }

    [Fact]
    public void EnableButtonSwitchesOneButtonOrItsWholeTree()
    {
        Game.start(SceneName.main);
        var btn = new GameObject("btn");
        var scale = btn.AddComponent<UIButtonScale>();
        var sound = btn.AddComponent<UIPlaySound>();
        UIWidget[] widgets = { btn.AddComponent<UISprite>(), Scenes.child(btn, "icon").AddComponent<UISprite>(), Scenes.child(btn, "label").AddComponent<UILabel>() };
        // Encodes each widget's tint as w for white, g for gray and ? otherwise, in the order
        // button, icon, label.
        string tints() => string.Concat(System.Array.ConvertAll(widgets, x => x.color == Color.white ? "w" : x.color == Color.gray ? "g" : "?"));

        // Disabling turns off the scale and sound components and greys only the button's own
        // widget, while the extra true flag greys its children too. Enabling undoes only the same
        // part, so after a plain enable the children stay grey.
        btn.enableButton(false);
        Assert.False(scale.enabled || sound.enabled);
        Assert.Equal("gww", tints());
        btn.enableButton(false, true);
        Assert.Equal("ggg", tints());
        btn.enableButton(true);
        Assert.True(scale.enabled && sound.enabled);
        Assert.Equal("wgg", tints());
        btn.enableButton(true, true);
        Assert.Equal("www", tints());
    }

    [Fact]
    public void LoadsBundledPrefabsAndCreatesUIFromResources()
    {
        Game.start(SceneName.main);
        // Bundle and asset names map to the resource path bundles/Bullet/Prefabs/210001, and
        // character 101 with colour 2 maps to bundles/Character/101/101Color2@Prefab.
        Assert.Same(Resources.Load("bundles/Bullet/Prefabs/210001"), CommonUI.loadPrefabFromAssetBundle("Bullet", "210001"));
        Assert.NotNull(Resources.Load("bundles/Bullet/Prefabs/210001"));
        var model = new GameObject("model");
        Engine.RegisterAsset("bundles/Character/101/101Color2@Prefab", model);
        Assert.Same(model, CommonUI.loadCharacterModelFromAssetBundle(101, 2));

        Engine.RegisterAsset("Prefab/UI/UILabel", new GameObject("UILabel").AddComponent<UILabel>().gameObject);
        // Without a parent the new UI hangs under the UI camera, and with one it hangs under that
        // parent. A name with no registered prefab yields null.
        Assert.Same(UICamera.mainCamera.transform, CommonUI.createUI<UILabel>().transform.parent);
        var parent = new GameObject("parent");
        Assert.Same(parent.transform, CommonUI.createUI("UILabel", parent).transform.parent);
        Assert.Null(CommonUI.createUI<UILabel>("none"));
    }

    [Fact]
    public void ChangeNumberToCountsUpAfterTheDelayOrJumpsOnAnInactiveLabel()
    {
        Game.start(SceneName.main);
        UILabel label = new GameObject("label").AddComponent<UILabel>();
        label.text = "0";
        // Counts up over 1 s after a 0.5 s delay: at 0.4 s the text is unchanged, at 1.0 s it lies
        // strictly between 0 and the target, and by 1.6 s it shows the exact target.
        label.changeNumberTo(16777217, 1f, 0.5f);
        Game.wait(0.4f);
        Assert.Equal("0", label.text);
        Game.wait(0.6f);
        Assert.InRange(int.Parse(label.text), 1, 16777216);
        Game.wait(0.6f);
        Assert.Equal("16777217", label.text);

        label.gameObject.SetActive(false);
        // On an inactive label the helper writes the final value at once, with no delay.
        label.changeNumberTo(40, 1f);
        Assert.Equal("40", label.text);
    }

    [Fact]
    public void CameraAndGeometryHelpersPlacePointsAndObjects()
    {
        Game.start(SceneName.main);
        Assert.Equal(new Vector3(0, 1.6f, 4), CommonUI.uiPosTo3dPos(Vector3.zero));
        var target = new GameObject("target");
        bool inView(float x, float z)
        {
            target.transform.position = new Vector3(x, 1.6f, z);
            return CommonUI.isObjectInView(target);
        }
        // A point 10 ahead is in view, but one 100 to the side or 10 behind is not.
        Assert.Equal((true, false, false), (inView(0, 10), inView(100, 10), inView(0, -10)));

        // xlookAt turns the object's right axis, not its forward axis, toward the target (4,0,4)
        // away, giving right (1,0,1) normalised.
        target.xlookAt(target.transform.position + new Vector3(4, 0, 4));
        Assert.Equal(new Vector3(1, 0, 1).normalized, target.transform.right);
        // With y 2 the point lies halfway from zero to (2,4,6), since 2 is half of the rise of 4.
        Assert.Equal(new Vector3(1, 2, 3), CommonUI.get3rdPointWithY(Vector3.zero, new Vector3(2, 4, 6), 2));
        Assert.Equal(new Vector3(1, 1, 2), CommonUI.get3rdPointWithY(Vector3.zero, new Vector3(2, 4, 6), 1.2f, true));

        Engine.SetScreen(1080, 1920);
        Vector2 size = CommonUI.getUIRootSize();
        // The screen is put back before asserting, so a failure leaves no portrait screen behind.
        // The size keeps height 720 and scales width by 1080/1920, giving 405.
        Engine.SetScreen(1280, 720);
        Assert.Equal(new Vector2(405, 720), size);

        // A touch counts only when it selected something other than the fall-through object.
        Assert.False(CommonUI.isLastTouchHitAnything());
        UICamera.selectedObject = UICamera.fallThrough = target;
        Assert.False(CommonUI.isLastTouchHitAnything());
        UICamera.selectedObject = Game.find("fireBtn");
        Assert.True(CommonUI.isLastTouchHitAnything());
        UICamera.selectedObject = UICamera.fallThrough = null;
    }

    [Fact]
    public void DraggingMovesTheObjectOverTheGroundUnderThePointer()
    {
        Game.start(SceneName.main);
        DragObj drag = new GameObject("crate").AddComponent<DragObj>();
        drag.transform.position = new Vector3(0, 1, 10);
        Engine.SetMousePosition(new Vector3(900, 200, 0));

        drag.OnDragStart();
        drag.OnDrag(Vector2.zero);
        // After the first drag, the crate projects onto the pointer within 0.01 pixels.
        Vector2 onScreen = Camera.main.WorldToScreenPoint(drag.transform.position);
        Assert.True(Vector3.Distance(new Vector3(900, 200, 0), onScreen) < 0.01f, $"{onScreen}");

        drag.snip = true;
        drag.OnDrag(Vector2.zero);
        // With snip set, the same drag lands at (1,1,2), keeping height 1.
        Assert.Equal(new Vector3(1, 1, 2), drag.transform.position);

        drag.clampRange = true;
        drag.xMin = -1; drag.xMax = 0.5f; drag.zMin = 0; drag.zMax = 1.5f;
        drag.OnDrag(Vector2.zero);
        // Clamping pins x to xMax 0.5 and z to zMax 1.5.
        Assert.Equal(new Vector3(0.5f, 1, 1.5f), drag.transform.position);

        drag.enabled = false;
        Engine.SetMousePosition(new Vector3(100, 100, 0));
        drag.OnDrag(Vector2.zero);
        Assert.Equal(new Vector3(0.5f, 1, 1.5f), drag.transform.position);
    }

    [Fact]
    public void CommonInfoAndIconNameLookUps()
    {
        Game.start(SceneName.main);
        string cache = Path.Combine(Application.persistentDataPath, "ImageCache");
        // Removes the cache folder, so imageCachePath must create it.
        if (Directory.Exists(cache)) Directory.Delete(cache, true);
        Assert.True(Directory.Exists(CommonInfo.imageCachePath()));
        Assert.Equal((IconName.diamond, ""), (IconName.getMoneyIconName(kMoneyType.diamond), IconName.getMoneyIconName(kMoneyType.iap)));
        // Index 1 gives Monday and 7 gives an empty string. Region names come from the region key
        // plus number, with unknown when the key is missing.
        Assert.Equal(("Monday", ""), (CommonInfo.getWeekDayStr(1), CommonInfo.getWeekDayStr(7)));
        Localization.dictionary["region3"] = "Asia";
        Assert.Equal(("Asia", "unknown"), (CommonInfo.getRegionName(3), CommonInfo.getRegionName(4)));
        Localization.dictionary.Remove("region3");
    }

    [Fact]
    public void NotDestroyKeepsTheAppRootAcrossSceneLoads()
    {
        Game.start(SceneName.main);
        AudioPlayer player = AudioPlayer.current;
        // Loading the shop removes the main scene's camera, but AppRoot and its AudioPlayer
        // survive as the same instance.
        SceneManager.LoadScene(SceneName.weaponShop);
        Game.wait(0.1f);

        Assert.Null(Game.find("gameCamera"));
        Assert.Same(player, Game.find("AppRoot").GetComponent<AudioPlayer>());
    }
}
