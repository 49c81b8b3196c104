/// <summary>
/// 系统通知事件处理器.
/// 
/// @param notification
///     - userInfo 用户信息
/// 如果要继续传递事件，对当前对象系统调用 base.recvNotify
/// </summary>
public delegate void NotifyEventHandler(Notification notification);
