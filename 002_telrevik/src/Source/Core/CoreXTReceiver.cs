using System;
using System.Collections.Generic;
using System.Globalization;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.Core {
	/// <summary>
	/// The component of CoreXT's receiver GameObject: the native side calls back through
	/// UnitySendMessage("TELREVIK", "_OnCallback", message), where message is the JSON {"id": callback id, "args": {name: value}}.
	/// </summary>
	public class CoreXTReceiver : MonoBehaviour {
		public void _OnCallback(string message) {
			var callback = _Serializer._Deserialize(message) as Dictionary<object, object>;
			if (callback == null) {
				Debug.LogWarning("TELREVIK: bad callback message: " + message);
				return;
			}
			object id, nativeArgs;
			callback.TryGetValue("id", out id);
			callback.TryGetValue("args", out nativeArgs);
			var args = new Dictionary<string, object>();
			var argsDict = nativeArgs as Dictionary<object, object>;
			if (argsDict != null) {
				foreach (var entry in argsDict) {
					args[entry.Key as string] = _Arg(entry.Value);
				}
			}
			_CallbackCache._Call(Convert.ToString(id, CultureInfo.InvariantCulture), args);
		}

		/// <summary>
		/// Strings stay strings, bools bools; whole numbers become int (long when larger), others double;
		/// arrays and objects become their JSON text (what _Serializer._Deserialize reads back).
		/// </summary>
		static object _Arg(object value) {
			if (value == null || value is string || value is bool) {
				return value;
			}
			if (value is double) {
				double d = (double)value;
				if (Math.Floor(d) == d) {
					if (d >= int.MinValue && d <= int.MaxValue) {
						return (int)d;
					}
					if (d >= long.MinValue && d <= long.MaxValue) {
						return (long)d;
					}
				}
				return d;
			}
			return _Serializer._Serialize(value);
		}
	}
}
