namespace TELREVIK.iOS.Native.GameKit {
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using TELREVIK.iOS.Native.Internals;
	using TELREVIK.iOS.Native.Foundation;
	using TELREVIK.iOS.Native.UIKit;

	/// <summary>
	/// Represents an GKPlayer object.
	/// </summary>
	public class GKPlayer : NSObject {
		/// <summary>
		/// C# mirror for Objective-C 'GKPlayerDidChangeNotificationName' const.
		/// </summary>
		public const string GKPlayerDidChangeNotificationName = "GKPlayerDidChangeNotificationName";

		/// <summary>
		/// Subscribe or unsubscribe to <see href="http://developer.apple.com/library/ios/documentation/foundation/Reference/NSNotification_Class/Reference/Reference.html">notifications</see> fired by this type.
		/// </summary>
		public event EventHandler<NSNotificationEventArgs> DidChange {
			// The observer is tied to this player as sender, so only notifications it posts reach
			// the handler. To remove it, pass the same name and handler.
			add {
				NSNotificationCenter.DefaultCenter().AddObserver(GKPlayerDidChangeNotificationName, this, value);
			}

			remove {
				NSNotificationCenter.DefaultCenter().RemoveObserver(GKPlayerDidChangeNotificationName, this, value);
			}
		}

		/// <summary>
		/// Subscribe or unsubscribe to ALL <see href="http://developer.apple.com/library/ios/documentation/foundation/Reference/NSNotification_Class/Reference/Reference.html">notifications</see> related to this object.
		/// </summary>
		public event EventHandler<NSNotificationEventArgs> AllNotifications {
			add {
				// A null name matches every notification whose sender is this player.
				NSNotificationCenter.DefaultCenter().AddObserver(null, this, value);
			}

			remove {
				NSNotificationCenter.DefaultCenter().RemoveObserver(null, this, value);
			}
		}

		/// <summary>
		/// C# mirror for Objective-C 'loadPlayersForIdentifiers:withCompletionHandler:' selector.
		/// </summary>
		[DllImport("__Internal", EntryPoint="UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_")]
		protected static extern void UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_(string identifiers, string completionHandler);
		/// <summary>
		/// Static call, so the callback is cached with no owner. A null handler sends an empty
		/// string and registers no callback.
		/// </summary>
		public static void LoadPlayers(object[] identifiers, Action<object[], NSError> completionHandler) {
			UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_(_Serializer._Serialize(identifiers), completionHandler == null ? "" : _CallbackCache._Add(_loadPlayersForIdentifiers_withCompletionHandler__completionHandler_callback, completionHandler, null));
		}
		private static object _loadPlayersForIdentifiers_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Action<object[], NSError>;
			// Players arrive serialized. A payload that does not deserialize to an array becomes
			// null through the as cast.
			object[] players = _Serializer._Deserialize(args["players"]) as object[];
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			cb(players, error);
			return null;
		}

		[DllImport("__Internal", EntryPoint="UP_GKPlayer_get_alias")]
		static protected extern string UP_GKPlayer_get_alias(string objUuid);
		public virtual string @alias {
			get {
				return UP_GKPlayer_get_alias(Uuid);
			}
		}

		[DllImport("__Internal", EntryPoint="UP_GKPlayer_get_displayName")]
		static protected extern string UP_GKPlayer_get_displayName(string objUuid);
		public virtual string displayName {
			get {
				return UP_GKPlayer_get_displayName(Uuid);
			}
		}

		[DllImport("__Internal", EntryPoint="UP_GKPlayer_get_isFriend")]
		static protected extern bool UP_GKPlayer_get_isFriend(string objUuid);
		public virtual bool isFriend {
			get {
				return UP_GKPlayer_get_isFriend(Uuid);
			}
		}

		[DllImport("__Internal", EntryPoint="UP_GKPlayer_get_playerID")]
		static protected extern string UP_GKPlayer_get_playerID(string objUuid);
		public virtual string playerID {
			get {
				return UP_GKPlayer_get_playerID(Uuid);
			}
		}

		/// <summary>
		/// C# mirror for Objective-C 'loadPhotoForSize:withCompletionHandler:' selector.
		/// </summary>
		[DllImport("__Internal", EntryPoint="UP_GKPlayer_loadPhotoForSize_withCompletionHandler_")]
		protected static extern void UP_GKPlayer_loadPhotoForSize_withCompletionHandler_(string objUuid, int size, string completionHandler);
		public virtual void LoadPhoto(GKPhotoSize size, Action<UIImage, NSError> completionHandler) {
			// The photo size crosses to native code as its int value. The callback is cached with
			// this player as owner.
			UP_GKPlayer_loadPhotoForSize_withCompletionHandler_(Uuid, (int) size, completionHandler == null ? "" : _CallbackCache._Add(_loadPhotoForSize_withCompletionHandler__completionHandler_callback, completionHandler, this));
		}
		private static object _loadPhotoForSize_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Action<UIImage, NSError>;
			var photo = _ObjectCache._Create(typeof(UIImage), args["photo"] as string) as UIImage;
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			cb(photo, error);
			return null;
		}

		/// <summary>
		/// Leaves the wrapper without a native object; the uuid overload below binds an existing
		/// one instead.
		/// </summary>
		public GKPlayer(_IosBaseClass._NewHelper helper) : base(helper) {}
		public GKPlayer(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("GKPlayer", uuid); }
		/// <summary>
		/// Allocates a new native GKPlayer. A null or empty uuid leaves _uuid null instead of
		/// throwing, so callers cannot assume the wrapper is bound.
		/// </summary>
		public GKPlayer() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKPlayer");
			if (uuid != null && uuid.Length > 0) {
				_Init("GKPlayer", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// C# mirror for Objective-C 'instancesRespondToSelector:' class selector.
		/// </summary>
		/// <param name="selectorName">UTF-8, null-terminated C string for the Objective-C selector.</param>
		/// <returns>True if instances of this class respond to the specified selector; otherwise, false.</returns>
		public static new bool InstancesRespondToSelector(string selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector("GKPlayer", selectorName);
		}

		/// <summary>
		/// Check whether this type exists on the underlying iOS system.
		/// </summary>
		/// <returns>True if GKPlayer exists; otherwise, false.</returns>
		public static bool ClassExists {
			get {
				// Existence is inferred from whether instances respond to init.
				return InstancesRespondToSelector("init");
			}
		}

		static GKPlayer() {
			// Reading the flag runs _GameKitInit's static initialization first; the branch is
			// empty on purpose.
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// Notifications fired by all instances of this type.
		/// </summary>
		public static class AllInstances {
			/// <summary>
			/// Subscribe or unsubscribe to <see href="http://developer.apple.com/library/ios/documentation/foundation/Reference/NSNotification_Class/Reference/Reference.html">notifications</see> fired by all instances of this type.
			/// </summary>
			public static event EventHandler<NSNotificationEventArgs> DidChange {
				add {
					// A null sender matches this notification from every player.
					NSNotificationCenter.DefaultCenter().AddObserver(GKPlayerDidChangeNotificationName, null, value);
				}

				remove {
					NSNotificationCenter.DefaultCenter().RemoveObserver(GKPlayerDidChangeNotificationName, null, value);
				}
			}
		}
	}
}
