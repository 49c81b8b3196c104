/// <summary>
/// Endpoint strings for the game's HTTP server. Entries that carry a scheme are complete addresses
/// used on their own; the rest are relative paths such as game/v1/server. Paths containing {0} and
/// {1} are composite format strings for string.Format. For example, mapBlock with blockId 12 and
/// regionIndex 3 gives map/v1/block?blockId=12&amp;regionIndex=3. signUrl ends with userId=, so the
/// caller appends the user ID directly. verifyCode is the only relative path that begins with a
/// slash.
/// </summary>
public static class UrlPath {
    /// <summary>
    /// 请求根路径
    /// </summary>
    public const string requestRoot = "http://prod.studio.example";

    /// <summary>
    /// 签到路径
    /// </summary>
    public const string signUrl = "http://www.studio.example:19728/home?userId=";

    /// <summary>
    /// 主页地址
    /// </summary>
    public const string followUsUrl = "https://www.facebook.com/ExampleStudioPage";

    #region for test.
    /// <summary>
    /// 测试Post url
    /// </summary>
    public const string testPost = "hello-world/post/hello";

    /// <summary>
    /// 测试Get url
    /// </summary>
    public const string testGet = "hello-world";      
    #endregion

    #region game.
    /// <summary>
    /// 检查版本号接口. 参数：platform
    /// </summary>
    public const string appVersion = "game/v1/version?platform={0}";

    /// <summary>
    /// 检查资源版本号接口
    /// </summary>
    public const string assetBundle = "game/v1/resversion?platform={0}";

    /// <summary>
    /// 获取服务器列表
    /// </summary>
    public const string serverList = "game/v1/server";

    /// <summary>
    /// 获取系统公告
    /// </summary>
    public const string noticeBoard = "game/v1/notice";
    #endregion

    #region map
    /// <summary>
    /// 地区格信息
    /// </summary>
    public const string map = "map/v1/position";

    /// <summary>
    /// 地区格详细信息
    /// </summary>
    public const string mapBlock = "map/v1/block?blockId={0}&regionIndex={1}";        

    /// <summary>
    /// 地貌信息
    /// </summary>
    public const string mapBlockLandform = "map/v1/landform?blockId={0}&regionIndex={1}";

    /// <summary>
    /// 资源点信息
    /// </summary>
    public const string mapBlockResourcePoint = "map/v1/resourcepoint?blockId={0}&regionIndex={1}";

    /// <summary>
    /// 出生点信息 
    /// </summary>
    public const string mapBlockEnemyPoint = "map/v1/enemypoint?blockId={0}&regionIndex={1}";

	/// <summary>
	/// 地图范围信息（最大最小经纬度）
	/// </summary>
	public const string mapRange = "map/lola";

	/// <summary>
	/// 地图地块行数
	/// </summary>
	public const string blockRow = "map/blockdir";
    #endregion

	#region 登录注册
	/// <summary>
	/// 用户登录
	/// </summary>
	public const string userLogin = "user/v1/login";

	/// <summary>
	/// 匿名登录
	/// </summary>
	public const string anonyLogin = "user/v1/create";

    /// <summary>
    /// 匿名转成正式账户
    /// </summary>
    public const string anonyToFormal = "user/v1/upgrade";

    public const string verifyCode = "/user/v1/verify/code";
    #endregion
}
