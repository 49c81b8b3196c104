/*
 * Name-based publish and subscribe: observers register handlers under a name. postNotification
 * wraps the name and userInfo in one Notification and calls each matching handler on the posting
 * thread, in registration order.
 */
using System.Collections.Generic;

/// <summary>
/// 系统通知中心. 可在其他线程post(如NetworkTime的计时器), 所以观察者列表加锁.
/// </summary>
public class NotificationCenter {

	private class Observer {
		public object observer;
		public string name;
		public NotifyEventHandler handler;
	}

	private static readonly NotificationCenter defaultCenter = new NotificationCenter();

	private List<Observer> observerList = new List<Observer>();

	public static NotificationCenter DefaultCenter() {
		return defaultCenter;
	}

	public void addObserver(object observer, string name, NotifyEventHandler handler) {
		lock (observerList) {
			// Duplicates are kept, so registering the same name twice calls the handler twice;
			// removeObserver drops every entry of that observer, matched by reference.
			observerList.Add(new Observer { observer = observer, name = name, handler = handler });
		}
	}

	/**
	 * 移除该观察者的所有通知.
	 */
	public void removeObserver(object observer) {
		lock (observerList) {
			observerList.RemoveAll((o) => (o.observer == observer));
		}
	}

	public void postNotification(string name) {
		postNotification(name, null);
	}

	public void postNotification(string name, object userInfo) {
		// 在副本上调用, 处理器里可以增删观察者
		List<NotifyEventHandler> handlers = new List<NotifyEventHandler>();
		lock (observerList) {
			foreach (Observer o in observerList) {
				if (o.name == name) {
					handlers.Add(o.handler);
				}
			}
		}

		// Every handler gets this same Notification, and the handlers run after the lock is
		// released.
		Notification notification = new Notification(name, userInfo);
		foreach (NotifyEventHandler handler in handlers) {
			handler(notification);
		}
	}
}
