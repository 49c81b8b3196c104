/*
 * Names of notifications passed through NotificationCenter. GunListPanel observes iapResult, whose
 * userInfo carries productId and success.
 */
using UnityEngine;

/// <summary>
/// 系统通知消息名称
/// </summary>
public static class NotificationName
{
    /// <summary>
    /// 内购结果通知
    /// </summary>
    public const string iapResult = "iapResult";

    #region 其他
    public const string didChangeMyInfo = "didChangeMyInfo";                            // 更改昵称或头像

    public const string refreshDailyData = "refreshDailyData";                          // 隔天奖励刷新
    #endregion
}
