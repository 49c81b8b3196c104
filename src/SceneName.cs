/*
 * Unity scene names passed to Director to switch scenes, as in replaceScene(main) after choosing a
 * gun and popScene(weaponShop) from the back button. Each value must match a scene name exactly.
 */
using UnityEngine;

/// <summary>
/// 场景名称
/// </summary>
public static class SceneName
{
    #region 游戏初始化
    public const string launch = "LaunchScene";             // 启动
    public const string login = "LoginScene";               // 登录
    public const string reg = "RegScene";                   // 游戏注册(角色)
    #endregion

    #region 游戏框架搭建
    public const string main = "MainScene";                 // 主场景
    public const string menu = "MenuScene";                 // 菜单
    #endregion

	public const string weaponShop = "WeaponShopScene";     // 武器商店
    public const string stageShop = "StageShopScene";     // 关卡商店
    public const string setting = "SettingScene";           // 设置
}
