/// <summary>
/// Maps each money type to its UI sprite name through fixed constants; a type with no matching case
/// gets an empty string.
/// </summary>
public class IconName
{
	public const string coin = "ui_common_MMcoinbtm";
	public const string cube = "ui_common_magiccubebtm";
	public const string diamond = "ui_common_diamondbtm";
	public const string heart = "friendship";
		
		
	public static string getMoneyIconName(kMoneyType moneyType)
	{
		string name = string.Empty;
		switch(moneyType)
		{
			case kMoneyType.coin:
				name = coin;
				break;
				
			case kMoneyType.cube:
				name = cube;
				break;
				
			case kMoneyType.diamond:
				name = diamond;
				break;

			case kMoneyType.heart:
				name = heart;
				break;
		}
		return name;
	}
}
