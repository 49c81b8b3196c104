/// <summary>
/// 音频资源名称
/// </summary>
public static class SoundName
{
    #region main 主场景音效
    /// <summary>
    /// 主背景音乐
    /// </summary>
    public const string mainBgm = "hmmBgm";

    /// <summary>
    /// 玩家等级上升
    /// </summary>
    public const string userLevelUp = "levelUp";

    /// <summary>
    /// 开始建造
    /// </summary>
    public const string startBuild = "startBuild";

    /// <summary>
    /// 建造完成
    /// </summary>
    public const string completeBuild = "completeBuild";

    /// <summary>
    /// 一键生产
    /// </summary>
    public const string startProduce = "startProduce";

    /// <summary>
    /// 开始升级工作台
    /// </summary>
    public const string startUpgradeWorkbench = "startUpgradeWorkbench";

    /// <summary>
    /// 完成升级工作台
    /// </summary>
    public const string completeUpgradeWorkbench = "completeUpgradeWorkbench";

    /// <summary>
    /// 采集资源
    /// </summary>
    public const string collectProp = "collect";

    /// <summary>
    /// 传送
    /// </summary>
    public const string transmit = "transmit";

    /// <summary>
    /// 放置家具（家具、房间）
    /// </summary>
    public const string putFurniture = "putFurniture";

    /// <summary>
    /// 跟随者传送
    /// </summary>
    public const string teleport = "teleport";

    /// <summary>
    /// 领取奖励
    /// </summary>
    public const string reward = "reward";

    /// <summary>
    /// 解锁格子
    /// </summary>
    public const string unlockSlot = "unlockSlot";

    /// <summary>
    /// 击败怪物
    /// </summary>
    public const string enemyDie = "enemyDie";

    /// <summary>
    /// 获得邮件
    /// </summary>
    public const string newMail = "newMail";

    /// <summary>
    /// 完成任务
    /// </summary>
    public const string completeQuest = "completeQuest";

    /// <summary>
    /// 开始任务交接
    /// </summary>
    public const string acceptQuest = "acceptQuest";

    /// <summary>
    /// 打开任务对话框
    /// </summary>
    public const string openQuestDialog = "openQuestDialog";

    /// <summary>
    /// 打开面板的音效
    /// </summary>
    public const string openPanel = "openPanel";

    /// <summary>
    /// 按钮被按下的音效
    /// </summary>
    public const string pressBtn = "pressBtn";

    /// <summary>
    /// 复活
    /// </summary>
    public const string revive = "revive";

    /// <summary>
    /// 主角死亡
    /// </summary>
    public const string userDie = "userDie";

    /// <summary>
    /// 购买物品
    /// </summary>
    public const string buyItem = "buyItem";

    /// <summary>
    /// 卖出物品
    /// </summary>
    public const string sellItem = "sellItem";

    /// <summary>
    /// 拍卖竞价
    /// </summary>
    public const string bid = "bid";

    /// <summary>
    /// 点击npc对话框
    /// </summary>
    public const string pressNpcBubble = "pressNpcBubble";

    /// <summary>
    /// 补充消耗品
    /// </summary>
    public const string replenish = "replenish";

    /// <summary>
    /// 选择跟随者(恶魔的契约)
    /// </summary>
    public const string selectFollower = "selectFollower";

    /// <summary>
    /// 跟随者出去跑腿
    /// </summary>
    public const string sendFollower = "sendFollower";

    /// <summary>
    /// 操作成功(应用于商店，铁匠铺，摆摊，工作台操作成功后播放)
    /// </summary>
    public const string operationSuccess = "operationSuccess";

    /// <summary>
    /// 将盒子放进背包
    /// </summary>
    public const string swapBuildingBox = "swapBuildingBox";

    /// <summary>
    /// 放置盒子
    /// </summary>
    public const string putBuildingBox = "putFurniture";
    #endregion main 主场景音效

    #region 攻击类型
    /// <summary>
    /// 攻击类型（技能）
    /// </summary>
    public static class Attack {
        /// <summary>
        /// Each Attack value is a path starting with Skill/, the same string as
        /// BundleFolderName.skill, unlike the flat names in SoundName itself. The first eight are
        /// per-character skill sounds.
        /// </summary>
        public const string skillAngel = "Skill/skillAngel";                        // 天使
        /// <summary>
        /// The constant is skillBounty but the path ends in skillBountyHunter, so search by the
        /// path when locating the asset.
        /// </summary>
        public const string skillBounty = "Skill/skillBountyHunter";                // 赏金猎人
        public const string skillKnight = "Skill/skillKnight";                      // 骑士
        public const string skillRockStar = "Skill/skillRockStar";                  // 摇滚巨星
        public const string skillSoldier = "Skill/skillSoldier";                    // 士兵
        public const string skillDetective = "Skill/skillDetective";                // 侦探
        public const string skillMage = "Skill/skillMage";                          // 魔法师
        public const string skillDinosaur = "Skill/skillDinosaur";                  // 恐龙

        /// <summary>
        /// This group is named after movement actions rather than character classes.
        /// </summary>
        public const string skillRushForward = "Skill/skillRushForward";            // 往前冲击
        public const string skillDragEnemy = "Skill/skillDragEnemy";                // 拉人
        public const string skillJumpBackward = "Skill/skillJumpBackward";          // 后跳
        /// <summary>
        /// Described as a short roll, yet the path keeps the SpeedBoost name.
        /// </summary>
        public const string skillSpeedBoost = "Skill/skillSpeedBoost";          // 短距离翻滚
        /// <summary>
        /// The charge skill is described as jumping and then striking.
        /// </summary>
        public const string skillCharge = "Skill/skillCharge";  // 跳起来再冲击

        /// <summary>
        /// Boss sounds end in a suffix naming the action, _hit or _cast, after the boss name.
        /// </summary>
        public const string skillBossSuccubus_hit = "Skill/skillBossSuccubus_hit";  // 魅魔头目攻击
        public const string skillBossZombie_hit = "Skill/skillBossZombie_hit";  // 僵尸头目攻击，
        public const string skillBossVampire_cast = "Skill/skillBossVampire_cast";  // 吸血鬼头目攻击
    }
    #endregion
}
