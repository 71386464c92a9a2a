using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Represents an NSNotificationCenter object. Observers are C# event handlers; the native side posts a
	/// notification to one by calling back the id it was registered with (args "name" and "object").
	/// </summary>
	public class NSNotificationCenter : NSObject {
		class _Observer {
			public string name;
			public NSObject obj;
			public EventHandler<NSNotificationEventArgs> handler;
			public string observerUuid;
			public string callbackId;
		}

		readonly List<_Observer> _observers = new List<_Observer>();

		[DllImport("__Internal")]
		protected static extern string UP_NSNotificationCenter_defaultCenter();

		[DllImport("__Internal")]
		protected static extern string UP_NSNotificationCenter_addObserverForName_object_queue_usingBlock_(string objUuid, string name, string obj, string queue, string block);

		[DllImport("__Internal")]
		protected static extern void UP_NSNotificationCenter_removeObserver_name_object_(string objUuid, string observer, string name, string obj);

		public NSNotificationCenter(_IosBaseClass._NewHelper helper) : base(helper) {}
		public NSNotificationCenter(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("NSNotificationCenter", uuid); }

		/// <summary>
		/// C# mirror for Objective-C 'defaultCenter' class selector.
		/// </summary>
		public static NSNotificationCenter DefaultCenter() {
			string uuid = UP_NSNotificationCenter_defaultCenter();
			return _ObjectCache._Create(typeof(NSNotificationCenter), uuid) as NSNotificationCenter;
		}

		/// <summary>
		/// Calls handler for each notification named name (any name when null) posted by obj (any object when null).
		/// </summary>
		public virtual void AddObserver(string name, NSObject obj, EventHandler<NSNotificationEventArgs> handler) {
			if (handler == null) {
				return;
			}
			var observer = new _Observer();
			observer.name = name;
			observer.obj = obj;
			observer.handler = handler;
			observer.callbackId = _CallbackCache._Add(_addObserverForName_object_queue_usingBlock__block_callback, handler, this);
			observer.observerUuid = UP_NSNotificationCenter_addObserverForName_object_queue_usingBlock_(Uuid, name == null ? "" : name, (obj == null || obj.Uuid == null) ? "" : obj.Uuid, "", observer.callbackId);
			lock (_observers) {
				_observers.Add(observer);
			}
		}

		private static object _addObserverForName_object_queue_usingBlock__block_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as EventHandler<NSNotificationEventArgs>;
			var name = args["name"] as string;
			var obj = _ObjectCache._Create(typeof(NSObject), args["object"] as string) as NSObject;
			cb(obj, new NSNotificationEventArgs(name, obj));
			return null;
		}

		/// <summary>
		/// Removes the observer that AddObserver added with the same name, obj and handler.
		/// </summary>
		public virtual void RemoveObserver(string name, NSObject obj, EventHandler<NSNotificationEventArgs> handler) {
			_Observer found = null;
			lock (_observers) {
				foreach (var observer in _observers) {
					if (observer.name == name && observer.obj == obj && observer.handler == handler) {
						found = observer;
						break;
					}
				}
				if (found == null) {
					return;
				}
				_observers.Remove(found);
			}
			UP_NSNotificationCenter_removeObserver_name_object_(Uuid, found.observerUuid, name == null ? "" : name, (obj == null || obj.Uuid == null) ? "" : obj.Uuid);
			_CallbackCache._Remove(found.callbackId);
		}
	}
}
