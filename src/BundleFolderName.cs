using UnityEngine;

/// <summary>
/// 文件夹名
/// </summary>
public static class BundleFolderName
{
	/// <summary>
	/// 积木块
	/// </summary>
	public const string brick = "Brick";
	
	/// <summary>
	/// 建筑
	/// </summary>
	public const string building = "Buildings";

	/// <summary>
	/// 角色 ( 玩家 && npc )
	/// </summary>
	public const string character = "Character";

	/// <summary>
	/// 特效
	/// </summary>
	public const string effect = "Effects";

	/// <summary>
	/// 技能
	/// </summary>
	public const string skill = "Skill";

	/// <summary>
	/// 房间
	/// </summary>
	public const string room = "Home";

    /// <summary>
    /// 杂项
    /// </summary>
    public const string other = "Others";

    /// <summary>
    /// 枪械
    /// </summary>
    public const string gun = "Gun";

    /// <summary>
    /// 子弹
    /// </summary>
    public const string bullet = "Bullet";
}
