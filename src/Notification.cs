/// <summary>
/// 系统通知
/// </summary>
public class Notification {

	public string name;             // 通知名称
	public object userInfo;         // 用户信息

	public Notification(string name, object userInfo) {
		this.name = name;
		this.userInfo = userInfo;
	}
}
