/*
 * Keys for localization tables, grouped in nested static classes by area (common, errors, login,
 * launch), so callers write forms like LocalizationKey.Login.wrongPw. Apart from the language
 * names, each key string equals its constant name except one.
 */
using UnityEngine;

public static class LocalizationKey
{
    #region 语言种类名称
    /// <summary>
    /// Language names are written in full English words, so comparisons must match this spelling
    /// and case exactly.
    /// </summary>
    public const string kLangSimpChn = "Simplified Chinese";
    public const string kLangTradChn = "Traditional Chinese";
    public const string kLangEng = "English";
    #endregion

    #region 公用
    /// <summary>
    /// General UI words reused across screens, such as button captions and titles.
    /// </summary>
    public static class Common
    {
        public const string none = "none";												// 无
        public const string ok = "ok";													// 确认
        public const string cancel = "cancel";											// 取消
        public const string iSee = "iSee";                                              // 知道了
        /// <summary>
        /// error and hint are separate keys even though both are described as a prompt.
        /// </summary>
        public const string error = "error";                                            // 提示
        public const string unknown = "unknown";                                        // 未知
        public const string close = "close";											// 关闭
        public const string buy = "buy";                                                // 购买
        public const string success = "success";                                        // 成功
        public const string failed = "failed";                                          // 失败
        public const string hint = "hint";                                              // 提示
        public const string dailyReward = "dailyReward";                                // 每日奖励
        public const string reg = "reg";                                                // 开始游戏
        public const string reachMaxLevel = "reachMaxLevel";                            // 已达等级上限
        public const string quickFinishConfirm = "quickFinishConfirm";					// 快速完成提示
        public const string quickFinish = "quickFinish";								// 快速完成
        public const string nickname = "nickname";										// 玩家昵称
        public const string level = "level";											// 等级
        public const string reputation = "reputation";									// 声望
        public const string back = "back";                                              // 返回
        public const string retry = "retry";                                            // 重试
        public const string backpack = "backpack";										// 背包
        public const string storage = "storage";										// 储藏室
        public const string quitGame = "quitGame";										// 退出游戏
    }
    #endregion

    #region 失败消息
    /// <summary>
    /// notEnoughCoin is the only error key here that is not about server or socket state.
    /// </summary>
    public static class ErrMsg
    {
        public const string serverError = "serverError";                    // 服务器错误
        public const string invalidMsgType = "invalidMsgType";              // 无效的报文类型
        public const string unknownError = "unknownError";                  // 未知错误

        public const string serverFull = "serverFull";                      // 服务器满人
        public const string socketConnectFailed = "socketConnectFailed";    // 与服务器连接失败
        public const string socketDisconnected = "socketDisconnected";      // 网络已断开

        public const string notEnoughCoin = "notEnoughCoin";                // 金币不足
    }
    #endregion

#region 登录器
    /// <summary>
    /// Each login key names one reason a sign-in was refused.
    /// </summary>
    public static class Login
    {
        public const string accountForbidden = "accountForbidden";                  // 账户已被删除或封停
        public const string invalidAccountInfo = "invalidAccountInfo";              // 登录账户与服务器账户不符
        public const string loginFailed = "loginFailed";                            // 登录失败
        public const string wrongPw = "wrongPw";                                    // 密码错误
        public const string accountNotExist = "accountNotExist";                    // 用户名错误
        public const string hostDown = "hostDown";                                  // 服务器已下线
    }
    #endregion

    #region 启动器
    /// <summary>
    /// The title, body and button texts for the version-change dialog.
    /// </summary>
    public static class Launch {
        public const string versionChangeTitle = "versionChangeTitle";						// 版本更新 弹窗标题
        public const string versionChangeContent = "versionChangeContent";					// 设备已连接. 弹窗内容
        public const string versionChangeBtnTitle = "versionChangeBtnTitle";				// 更换设备并退出游戏 弹窗按钮文本
    }
    #endregion

    #region productConfig表中的Key
    /// <summary>
    /// Its string is ui_restoreSuccess, not restoreSuccess, so productConfig entries must use the
    /// prefixed form.
    /// </summary>
    public const string restoreSuccess = "ui_restoreSuccess";                           // 恢复购买成功
    #endregion
}
