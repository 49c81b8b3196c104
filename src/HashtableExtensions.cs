/*
 * Typed Hashtable reads with a fallback: a missing key or a null value gives the default, and
 * boolForKey also falls back when the value is not a bool, such as the string "true".
 */
using System.Collections;

/// <summary>
/// Hashtable 取值扩展
/// </summary>
public static class HashtableExtensions {

	public static string strForKey(this Hashtable table, object key, string defaultValue) {
		object value = table[key];
		if (value == null) {
			return defaultValue;
		}
		return value.ToString();
	}

	public static bool boolForKey(this Hashtable table, object key, bool defaultValue) {
		object value = table[key];
		if (value is bool) {
			return (bool)value;
		}
		return defaultValue;
	}
}
