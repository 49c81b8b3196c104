/// <summary>
/// AssetBundle 类型
/// </summary>
public enum kBundleType {
    /// <summary>
    /// 关卡包
    /// </summary>
    stage = 0,

    /// <summary>
    /// 通用资源包
    /// </summary>
    commonData,

    /// <summary>
    /// 资源包类型数量
    /// </summary>
    num,
}
