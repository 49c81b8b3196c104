/*
 * Runs the weapon shop list. On start it clones one GunListPanelItem per entry in
 * UserData.current.gunList into a scroll view. Whenever the scroll view begins centering an item,
 * refreshGunDetail fills the detail pane from that item's GunInfo and remembers the item in
 * detailItem. Every button handler acts on detailItem: upgrades and coin unlock go through the
 * item and then re-render, and select stores the gunId and switches to the main scene. Purchase
 * results arrive by one of two routes chosen by publisher, and Awake and OnDestroy must hook and
 * unhook the same route.
 */
using UnityEngine;
using System.Collections;
using System;

using AssemblyCSharp;

/// <summary>
/// 武器列表
/// </summary>
public class GunListPanel : MonoBehaviour {

	#region MonoBehaviour.
	/// <summary>
	/// The publisher check here must mirror the one in OnDestroy, or a handler stays registered
	/// after the panel is gone.
	/// </summary>
	protected void Awake() {
        // register button click event.
        UIEventListener.Get(damageUpBtn).onClick = didPressDamageUpBtn;
        UIEventListener.Get(intervalUpBtn).onClick = didPressIntervalUpBtn;
        UIEventListener.Get(chargeTimeUpBtn).onClick = didPressChargeTimeUpBtn;
        UIEventListener.Get(shootPowerUpBtn).onClick = didPressShootPowerUpBtn;
        UIEventListener.Get(selectBtn).onClick = didPressSelectBtn;
        UIEventListener.Get(unlockBtn).onClick = didPressUnlockBtn;
        UIEventListener.Get(iapUnlockBtn).onClick = didPressIapUnlockBtn;

        // androidTaptap builds get purchase results through static delegates on PayUnityCallback.
        // Plain assignment replaces any handler set earlier, so only the latest panel receives
        // them.
        if (AppDelegate.current.getPublisher() == AppDelegate.kPublisher.androidTaptap) {
            PayUnityCallback.paySuccessHandler = didTianChao_paySuccess;
            PayUnityCallback.payFailureHandler = didTianChao_payFailure;
        } else {
            // Other publishers receive an iapResult notification, which didRecvNotify_iapResult
            // handles.
            NotificationCenter.DefaultCenter().addObserver(this, NotificationName.iapResult, didRecvNotify_iapResult);
        }
	}

	// Use this for initialization
	void Start () {
        // detailItem stays null until this first fires, and every button handler returns early
        // while it is null.
        scrollview.onCenterBegin = onScrollerCenterBegin;

		// show list
		showList ();
	}

	// Update is called once per frame
	void Update () {
	}
    
    /// <summary>
    /// Clearing the static delegates stops PayUnityCallback from calling into a destroyed panel.
    /// </summary>
    protected void OnDestroy() {
        if (AppDelegate.current.getPublisher() == AppDelegate.kPublisher.androidTaptap) {
            PayUnityCallback.paySuccessHandler = null;
            PayUnityCallback.payFailureHandler = null;
        } else {
            NotificationCenter.DefaultCenter().removeObserver(this);  
        }
    }
	#endregion

	#region MyScrollView.
	/**
	 * 展示列表.
	 */
	private void showList ()
	{
		// The template is switched on only while cloning, so the copies start active. It is
		// switched off again after the loop so the template never shows as a list entry.
		itemPrefab.SetActive (true);
		// One child is created per GunInfo, in list order. An empty gunList leaves the scroll view
		// empty, so no detail is ever shown.
		foreach (var item in UserData.current.gunList) {
			// 创建prefab.
			var obj = NGUITools.AddChild(scrollview.container.gameObject, itemPrefab);
			var script = obj.GetComponent<GunListPanelItem>();
			// A clone without a GunListPanelItem stays in the list with its prefab name and no
			// info.
			if (script != null) {
				script.info = item;
				obj.name = item.gunName;
			}
		}
		itemPrefab.SetActive (false);

		// 重排
		scrollview.reposition ();
	}

    /**
	 * 刷新详情.
	 */
	private void refreshGunDetail (GunListPanelItem item)
	{
		// Stored so the button handlers and purchase callbacks know which gun to act on.
		this.detailItem = item;

		// 名称
		gunNameLabel.text = item.info.gunName;

		// 描述
		descriptionLabel.text = item.info.description;

		// 伤害
		damageUpItem.priceLabel.text = item.info.damageUpPrice.ToString();
		// The price labels are filled for all four rows whether the gun is locked or not.
		intervalUpItem.priceLabel.text = item.info.intervalUpPrice.ToString();
		shootPowerUpItem.priceLabel.text = item.info.shootPowerUpPrice.ToString();
		chargeTimeUpItem.priceLabel.text = item.info.chargeTimeUpPrice.ToString();

		// Bars are normalised against fixed maxima: damage 275 gives 275/550 = 0.5. upBar shows
		// the next level's value on the same scale as a preview.
		damageUpItem.bar.value = item.info.damage / 550f;
		damageUpItem.upBar.value = item.info.damageNextLv / 550f;

		// 攻击间隔
		float maxIntervalValue = 0.9f;
		// Lower is better, so the bar fills as the interval drops. For example, an interval of
		// 0.55 gives (1 − 0.55)/0.9 = 0.5, and 0.1 gives a full bar.
		intervalUpItem.bar.value = (1 - item.info.interval) / maxIntervalValue;
		intervalUpItem.upBar.value = (1 - item.info.intervalNextLv) / maxIntervalValue;

		// 充能时间
		float maxChargeTime = 1.8f - 0.1f;
		// Charge time uses the same inverted scale between 1.8 and 0.1: a chargeTime of 0.95 gives
		// (1.8 − 0.95)/1.7 = 0.5.
		chargeTimeUpItem.bar.value = (1.8f - item.info.chargeTime) / maxChargeTime;
		chargeTimeUpItem.upBar.value = (1.8f - item.info.chargeTimeNextLv) / maxChargeTime;

		// 射击强度
		shootPowerUpItem.bar.value = item.info.shootPower / 170f;
		// Shoot power is scaled by 170, so 85 fills half the bar. This line sets the preview bar
		// for the next level.
		shootPowerUpItem.upBar.value = item.info.shootPowerNextLv / 170f;

		// 解锁武器显示升级组，上锁武器显示解锁组
		unlockBtn.SetActive (!item.info.unlock);
        // Locked guns show both unlock buttons (coins and purchase) and hide select. Unlocked guns
        // show only select.
        iapUnlockBtn.SetActive(!item.info.unlock);
        selectBtn.SetActive(item.info.unlock);
		// Every upgrade row shows its lock node while the gun is locked, and the upgrade handlers
		// also refuse while info.unlock is false.
		if (!item.info.unlock) {
			// 未解锁，则所有升级按钮都显示锁定
			damageUpItem.showLockNode();
			intervalUpItem.showLockNode();
			shootPowerUpItem.showLockNode();
			chargeTimeUpItem.showLockNode();

			// The coin price, paid through unlockGunByCoin.
			unlockPriceLabel.text = item.info.unlockPrice.ToString();
            // 根据内购id的规则(GunInfo中的gunId)，把gunId转换为内购id
            string productId = IapController.getProductId(item.info.gunId.ToString());
            // 天朝更改iap流程.
            if (AppDelegate.current.getPublisher() == AppDelegate.kPublisher.androidTaptap) {
                // unlockRmb is divided by 100.0 before formatting with F. For example, 600 becomes
                // 6 and shows as ￥6.00 under a two-decimal culture.
                iapUnlockPriceLabel.text = string.Format("￥{0:F}", item.info.unlockRmb/100.0);
            } else {
                // The price string comes from IapController for the product ID derived from gunId.
                iapUnlockPriceLabel.text = IapController.current.getProductPriceStr(productId);
            }
		} else {
			// For each stat, reaching or passing its max level shows the max node instead of the
			// upgrade node. The matching LvUp method uses the same >= test to refuse.
			if (item.info.damageLv >= item.info.getDamageLvMax()) {
				damageUpItem.showMaxNode();
			} else {
				damageUpItem.showUpNode();
			}
			
			if (item.info.intervalLv >= item.info.getIntervalLvMax()) {
				intervalUpItem.showMaxNode();
			} else {
				intervalUpItem.showUpNode();
			}
			
			if (item.info.chargeTimeLv >= item.info.getChargeTimeLvMax()) {
				chargeTimeUpItem.showMaxNode();
			} else {
				chargeTimeUpItem.showUpNode();
			}
			
			if (item.info.shootPowerLv >= item.info.getShootPowerLvMax()) {
				shootPowerUpItem.showMaxNode();
			} else {
				shootPowerUpItem.showUpNode();
			}
		}
	}
	#endregion

	#region Event handler.
	/**
	 * 当选中的物件发生改变时.
	 */
	private void onScrollerCenterBegin(GameObject obj) {
		GunListPanelItem item = obj.GetComponent<GunListPanelItem> ();
		if (null == item) {
			return;
		}

		refreshGunDetail(item);
	}
    #endregion

    #region Button handler.
    /**
     * "攻击力" 按钮
     */
    private void didPressDamageUpBtn(GameObject btn)
    {
		// All four upgrade handlers share this shape: they need a viewed gun, need it unlocked,
		// and then re-render and play a sound only when the item reports that the upgrade
		// happened.
		if (null == detailItem) {
			return;
		}
		// 未解锁则不允许升级
		if (!detailItem.info.unlock) 
		{
			return;
		}
                
		// Failure, from max level or too few coins, is silent: no refresh and no sound.
		if (detailItem.damageLvUp()) {
			// 刷新
			refreshGunDetail(detailItem);

			// 播个音效
			AudioPlayer.current.playSound("UpgradeGun", 1);
		}
    }
    
    /**
     * "射击间隔" 按钮
     */
    private void didPressIntervalUpBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}
		// 未解锁则不允许升级
		if (!detailItem.info.unlock) 
		{
			return;
		}
        
		// Same flow as the damage upgrade, using intervalLvUp.
		if (detailItem.intervalLvUp()) {
			// 刷新
			refreshGunDetail(detailItem);
			
			// 播个音效
			AudioPlayer.current.playSound("UpgradeGun", 1);
		}
    }
    
    /**
     * "充能时间" 按钮
     */
    private void didPressChargeTimeUpBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}
		// 未解锁则不允许升级
		if (!detailItem.info.unlock) 
		{
			return;
		}
        
		// Same flow, using chargeTimeLvUp.
		if (detailItem.chargeTimeLvUp()) {
			// 刷新
			refreshGunDetail(detailItem);
			
			// 播个音效
			AudioPlayer.current.playSound("UpgradeGun", 1);
		}

    }
    
    /**
     * "射击力度" 按钮
     */
    private void didPressShootPowerUpBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}
		// 未解锁则不允许升级
		if (!detailItem.info.unlock) 
		{
			return;
		}
        
		// Same flow, using shootPowerLvUp.
		if (detailItem.shootPowerLvUp()) {
			// 刷新
			refreshGunDetail(detailItem);
			
			// 播个音效
			AudioPlayer.current.playSound("UpgradeGun", 1);
		}
    }
    
    /**
     * "使用" 按钮
     */
    private void didPressSelectBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}
		// 未解锁则不更换武器
		if (!detailItem.info.unlock) 
		{
			return;
		}

		// Sets the in-use gun in memory before the scene change. Unlike the unlock and upgrade
		// paths, no serialize call happens here.
		UserData.current.gunInUse = detailItem.info.gunId;
        Director.replaceScene(SceneName.main);
    }

    /**
     * "金币解锁" 按钮
     */
    private void didPressUnlockBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}

		// No unlock check is needed, because unlockGunByCoin returns true for a gun that is
		// already unlocked. A coin shortfall returns false and nothing changes on screen.
		if (detailItem.unlockGunByCoin ()) {
			// 刷新
			refreshGunDetail(detailItem);
		}
    }

	/**
	 * "内购解锁" 按钮
	 */
    private void didPressIapUnlockBtn(GameObject btn)
    {
		if (null == detailItem) {
			return;
		}

        // Buying only starts the purchase. The gun unlocks when a success result later arrives
        // through didTianChao_paySuccess or didRecvNotify_iapResult.
        GunListPanelItem item = this.detailItem;
        if (AppDelegate.current.getPublisher() == AppDelegate.kPublisher.androidTaptap) {
            AndroidPayHelper.sharedHelper().startPayGun(item.info);
        } else {
            // 根据内购id的规则(GunInfo中的gunId)，把gunId转换为内购id
            string productId = IapController.getProductId(item.info.gunId.ToString());

            // 去购买
            IapController.current.buyProduct(productId);
        }
    }

    /**
	 * 内购结果通知.
	 */
	private void didRecvNotify_iapResult(Notification noti)
	{
		if (noti.userInfo != null) {
			// Missing keys fall back to an empty product ID and false.
			string productId = ((Hashtable)noti.userInfo).strForKey("productId", String.Empty);
			bool success = ((Hashtable)noti.userInfo).boolForKey("success", false);
			if (success) {
				Debug.Log("recv iap success, productId = " + productId);

                // 刷新当前被选中的武器
                if (detailItem != null) {
                    string detailProductId = IapController.getProductId(detailItem.info.gunId.ToString());
                    // The unlock applies only if the purchased product still matches the gun on
                    // display. A success for a gun the user scrolled away from is logged but not
                    // applied here.
                    if (productId == detailProductId) {
                        detailItem.unlockGunByIap();
			            refreshGunDetail(detailItem);
                    }
                }
			} else if (String.IsNullOrEmpty(productId)) {
				// A failure with an empty product ID is shown as the store not being initialised.
				// Any other failure shows the product ID instead.
				OSD.showHintOsd("purchase failed, iap not initialized");
			} else {
				OSD.showHintOsd("purchase failed, id = "+productId);
			}
		}
	}

    /**
     * 天朝计费成功回调.
     */
    private void didTianChao_paySuccess(int gunId) {
        // Matched by gunId. If another gun is being viewed when the callback arrives, this panel
        // ignores it.
        if (gunId == detailItem.info.gunId) {
            detailItem.unlockGunByIap();
            refreshGunDetail(detailItem);
        }
    }

    /**
     * 天朝计费失败回调.
     */
    private void didTianChao_payFailure(int gunId) {
    }
    #endregion

    #region members.
    /// <summary>
    /// 武器升级项
    /// </summary>
    [System.Serializable]
    public class UpgradeItem
    {
        /// <summary>
        /// 进度条
        /// </summary>
        public UIProgressBar bar;
        /// <summary>
        /// 升级后进度
        /// </summary>
        public UIProgressBar upBar;
        /// <summary>
        /// 升级价格label
        /// </summary>
        public UILabel priceLabel;

        /// <summary>
        /// 可升级节点
        /// </summary>
        public GameObject upNode;
        /// <summary>
        /// 已满节点
        /// </summary>
        public GameObject maxNode;
        /// <summary>
        /// 锁定节点
        /// </summary>
        public GameObject lockNode;

        /**
         * 展示“可升级节点”
         */
        public void showUpNode()
        {
            // Each show method turns on exactly one of the three nodes, so a row never shows two
            // states at once.
            upNode.SetActive(true);
            lockNode.SetActive(false);
            maxNode.SetActive(false);
        }

        /**
         * 展示“已满节点”
         */
        public void showMaxNode()
        {
            maxNode.SetActive(true);
            lockNode.SetActive(false);
            upNode.SetActive(false);
        }

        /**
         * 展示“已锁定节点”
         */
        public void showLockNode()
        {
            lockNode.SetActive(true);
            maxNode.SetActive(false);
            upNode.SetActive(false);
        }
    }

    /// <summary>
    /// Holds one cloned itemPrefab per gun, and its onCenterBegin drives the detail refresh.
    /// </summary>
    public MyScrollView scrollview;
    /// <summary>
    /// The template that showList clones. It is left inactive between uses.
    /// </summary>
    public GameObject itemPrefab;

    [Header("GunDetail")]
    public UILabel gunNameLabel;                                        // 武器名
    public UILabel descriptionLabel;                                    // 武器描述
    public UILabel unlockPriceLabel;                                   // 金币解锁价格
    public UILabel iapUnlockPriceLabel;                                // 内购解锁价格
    public GameObject damageUpBtn, intervalUpBtn,                       // 升级按钮
        chargeTimeUpBtn, shootPowerUpBtn;
    public GameObject selectBtn, unlockBtn, iapUnlockBtn;               // 使用/解锁按钮

    /// <summary>
    /// Set only by refreshGunDetail, and null until the scroll view first centers an item.
    /// </summary>
    public GunListPanelItem detailItem;                                 // 当前正在查看详情的武器
    /// <summary>
    /// Each row pairs a current-value bar, a next-level preview bar and a price label with three
    /// mutually exclusive state nodes.
    /// </summary>
    public UpgradeItem damageUpItem,                                    // 武器各升级项
        intervalUpItem, shootPowerUpItem, chargeTimeUpItem;

    #endregion
}
