using System;
using System.Collections.Generic;
using TELREVIK.Core;
using UnityEngine;

namespace TELREVIK.iOS.Native.Internals {
	/// <summary>
	/// Keeps the C# handlers that the native side calls back (completion handlers, delegate methods,
	/// notification observers) under the id that it is given in their place.
	/// </summary>
	public static class _CallbackCache {
		/// <summary>
		/// Turns the arguments of a native callback (by name) into the call of the C# callback; returns the
		/// serialized result for callbacks with a return value, otherwise null.
		/// </summary>
		public delegate object HelperDelegate(Delegate callback, Dictionary<string, object> args);

		class _Entry {
			public HelperDelegate helper;
			public Delegate callback;
			public object owner;
		}

		static readonly object _lock = new object();
		static readonly Dictionary<string, _Entry> _entries = new Dictionary<string, _Entry>();
		static int _lastId = 0;

		/// <summary>
		/// Keeps callback with the helper that calls it; returns the id the native side calls it back with.
		/// </summary>
		public static string _Add(HelperDelegate helper, Delegate callback, object owner) {
			CoreXT._Init();
			var entry = new _Entry();
			entry.helper = helper;
			entry.callback = callback;
			entry.owner = owner;
			lock (_lock) {
				_lastId++;
				string id = "cb" + _lastId;
				_entries[id] = entry;
				return id;
			}
		}

		/// <summary>
		/// Calls the callback kept under id with its arguments by name; returns the helper's result.
		/// </summary>
		public static object _Call(string id, Dictionary<string, object> args) {
			_Entry entry;
			lock (_lock) {
				if (id == null || !_entries.TryGetValue(id, out entry)) {
					entry = null;
				}
			}
			if (entry == null) {
				Debug.LogWarning("TELREVIK: no callback is kept under id '" + id + "'");
				return null;
			}
			if (args == null) {
				args = new Dictionary<string, object>();
			}
			return entry.helper(entry.callback, args);
		}

		internal static void _Remove(string id) {
			lock (_lock) {
				if (id != null) {
					_entries.Remove(id);
				}
			}
		}
	}
}
