/// <summary>
/// 货币类型
/// </summary>
public enum kMoneyType
{
    coin,               // 金币   
    cube,               // 方砖
    diamond,            // 钻石
    heart,              // 红心
    /// <summary>
    /// coin to heart take implicit values 0–3, while iap is 99.
    /// </summary>
    iap = 99,               // 内购
}
