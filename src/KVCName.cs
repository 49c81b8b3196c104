/*
 * String keys shared by code that reads and writes key-value data such as Hashtables of player,
 * map, combat and item fields. Holding them in one place keeps both sides using the same spelling.
 * The trailing comments note the value type each key is expected to carry.
 */
using UnityEngine;
using System.Collections;

public static class KVCName
{
    #region common
	public const string userId          = "userId";			// type string 玩家编号
	public const string nickName        = "nickName";   	// type string 昵称
	public const string sex             = "sex";        	// type enum 0: others 1: boy 2: girl

	// Resource
	public const string coin            = "coin";		    // type integer 金币

	/// <summary>
	/// The keys coin, cube, diamond and heart are spelled the same as the kMoneyType members.
	/// </summary>
	public const string cube            = "cube";		    // type int 方砖 
    
	public const string diamond         = "diamond";	    // type int 钻石
	public const string heart           = "heart";		    // type int 红心
	/// <summary>
	/// coinMax and cubeMax are separate keys for the cap on each resource, not for the current
	/// amount.
	/// </summary>
	public const string coinMax         = "coinMax";	    // type int 最大金币值
	public const string cubeMax         = "cubeMax";	    // type int 最大方砖
	public const string energy          = "energy";	    // type int 能量
    
	public const string level           = "level";		    // type int 等级
	public const string exp             = "exp";		    // type int 经验
	public const string reputation      = "reputation";	    // type int 声望值
	public const string familyId        = "familyId";	    // type int 工会ID
	public const string familyName      = "familyName";	    // type int 工会名称
	public const string familyIconId    = "familyIconId";	// type int 工会ICON

	/// <summary>
	/// The timestamp is held as a long, unlike the int resource counts around it.
	/// </summary>
	public const string curEnergyTime   = "curEnergyTime";	// type long 能量时间戳
	
	// Player attribute
	public const string attackRange     = "attackRange";
	public const string attackPower     = "attackPower";
	public const string resilience      = "resilience";
	public const string agility         = "agility";
	public const string luck            = "luck";

	/// <summary>
	/// Each level key is its attribute key with Level appended. For example, attackPower becomes
	/// attackPowerLevel.
	/// </summary>
	public const string attackRangeLevel    ="attackRangeLevel";
	public const string attackPowerLevel    = "attackPowerLevel";
	public const string resilienceLevel     = "resilienceLevel";
	public const string agilityLevel        = "agilityLevel";
	public const string luckLevel           = "luckLevel";
    #endregion

	// error message
	public const string errCode         = "errCode";            // error code
	/// <summary>
	/// errCode and errMsg sit outside the common region and carry error information together.
	/// </summary>
	public const string errMsg          = "errMsg";             // error message

	// career
	public const string careerId        = "careerId";           // type integer 当前职业ID
	/// <summary>
	/// curCareer holds a list, while careerId above holds a single integer, so the two keys cannot
	/// be swapped.
	/// </summary>
	public const string curCareer       = "curCareer";	   	    // type ArrayList<Integer> 玩家当前职业
	public const string skinColor       = "skinColor"; 		    // type int 皮肤颜色
	public const string careerList      = "careerList";		    // type ArrayList<HashMap<String,Object>> 职业列表

	public const string longitude       = "longitude";          // type double
	public const string latitude        = "latitude";           // type double
	/// <summary>
	/// The key lola is separate from the longitude and latitude keys.
	/// </summary>
	public const string lola            = "lola";

    // map info
	public const string blockId         = "blockId";
	/// <summary>
	/// The coordinate keys are single letters equal to their constant names.
	/// </summary>
	public const string x               = "x";
	public const string y               = "y";
	public const string z               = "z";
	public const string regionId        = "regionId";
	public const string mapLayer        = "mapLayer";
    /// <summary>
    /// The stored key is the single letter r, so search data for r rather than rotation.
    /// </summary>
    public const string rotation        = "r";                  // type float. euler angle of y axis, degree.
    
	public const string rank            = "rank";		        // type int

	// 类型 2:土 3:水
	public const string type            = "type";		        // type int
    
	// 对象状态 0:正常 1:着火中 2:燃烧完成 3:已收获
	public const string status          = "status";		        // type int

	// 建筑
	public const string buildingInfo    = "buildingInfo";	    // type HashMap<String,Object> 物品信息

    //道具
	public const string inventoryInfo    = "inventoryInfo";	    // type HashMap<String,Object> 物品信息


	/// <summary>
	/// These social keys are lowercase run-together words, unlike the camelCase keys elsewhere.
	/// </summary>
	public const string chatpush        = "chatpush";		    // type int 聊天包
	public const string friendlist      = "friendlist";		    // type int 用户编号
	public const string addfriend       = "addfriend";		    // type int 用户编号
	public const string removefriend    = "removefriend";	    // type int 用户编号

	/// <summary>
	/// miss and critical are boolean combat flags that sit alongside the hp and damage values.
	/// </summary>
	public const string miss            = "miss";		        // type boolean 是否miss

	public const string critical        = "critical";	    	// type boolean 是否暴击
	public const string auctionId       = "auctionId";	        // type string 拍卖ID
	public const string hp              = "hp";		            // type float HP
	public const string damage          = "damage";		        // type float 伤害
	public const string farmed          = "farmed";		        // type boolean 已经被收获过?

	/// <summary>
	/// A generic id key. Blocks, props, auctions and careers each use their own id keys instead.
	/// </summary>
	public const string id              = "id";		            // type string

	public const string delta           = "delta";

	public const string isInteracting   = "isInteracting";
	public const string dueTime 	    = "dueTime";
	public const string totalTime 	    = "totalTime";

	public const string roomLuxury      = "roomLuxury";	        // type int 房间豪华度

    public const string propId          = "propId";             // type string
    public const string propCnt         = "propCnt";            // type int
    /// <summary>
    /// This key and GuildDonation use PascalCase strings, so lookups must match that case exactly.
    /// </summary>
    public const string WorkbenchProductionList = "WorkbenchProductionList";            // type int

    public const string url             = "url";                   // type string

    public const string GuildDonation   = "GuildDonation";
}
