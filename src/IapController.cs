/*
 * Keeps the last awakened instance in current. It builds product ids from gun ids and asks
 * Billing.Store for price strings. A purchase outcome is posted as an iapResult notification
 * holding the product id and a bool success flag.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 内购. 购买结果以 NotificationName.iapResult 通知, userInfo: { productId, success }.
/// </summary>
public class IapController : MonoBehaviour {

	public static IapController current;

	#region MonoBehaviour.
	protected void Awake() {
		current = this;
	}
	#endregion

	/**
	 * 内购id规则: 前缀 + gunId.
	 */
	public static string getProductId(string gunIdString) {
		return "com.game.gun" + gunIdString;
	}

	public string getProductPriceStr(string productId) {
		return Billing.Store.GetPriceString(productId);
	}

	public void buyProduct(string productId) {
		Billing.Store.Purchase(productId, (paid) => {
			Hashtable userInfo = new Hashtable();
			userInfo["productId"] = productId;
			// Stored as a boxed bool, which boolForKey reads back as is.
			userInfo["success"] = paid;
			NotificationCenter.DefaultCenter().postNotification(NotificationName.iapResult, userInfo);
		});
	}
}
