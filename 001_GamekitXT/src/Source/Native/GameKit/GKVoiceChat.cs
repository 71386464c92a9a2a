/*
 * Wraps a native voice chat object by its Uuid. Properties and the start, stop and mute methods
 * forward straight to P/Invoke calls, while playerIDs is deserialized from a string. A
 * player-state handler is registered through _CallbackCache with a static adapter, which unpacks
 * the player ID and integer state from a dictionary and calls the C# handler. IsVoIPAllowed is
 * static and needs no instance.
 */
using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	// C# wrapper for GKVoiceChat
	public class GKVoiceChat : NSObject
	{
		public GKVoiceChat(_IosBaseClass._NewHelper helper) : base(helper) { }

		public GKVoiceChat(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("GKVoiceChat", uuid); }

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_isVoIPAllowed")]
		protected static extern bool UP_GKVoiceChat_isVoIPAllowed();

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_get_active")]
		protected static extern bool UP_GKVoiceChat_get_active(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_set_active")]
		protected static extern void UP_GKVoiceChat_set_active(string objUuid, bool value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_get_name")]
		protected static extern string UP_GKVoiceChat_get_name(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_get_playerIDs")]
		protected static extern string UP_GKVoiceChat_get_playerIDs(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_set_playerStateUpdateHandler")]
		protected static extern void UP_GKVoiceChat_set_playerStateUpdateHandler(string objUuid, string value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_get_volume")]
		protected static extern float UP_GKVoiceChat_get_volume(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_set_volume")]
		protected static extern void UP_GKVoiceChat_set_volume(string objUuid, float value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_setMute_forPlayer_")]
		protected static extern void UP_GKVoiceChat_setMute_forPlayer_(string objUuid, bool isMuted, string playerID);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_start")]
		protected static extern void UP_GKVoiceChat_start(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKVoiceChat_stop")]
		protected static extern void UP_GKVoiceChat_stop(string objUuid);

		public GKVoiceChat() : base(_IosBaseClass._newHelper)
		{
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKVoiceChat");
			if (uuid == null || uuid.Length <= 0)
			{
				_uuid = null;
			}
			else
			{
				_Init("GKVoiceChat", uuid);
			}
		}

		/// <summary>
		/// Reading the field runs _GameKitInit's static initialization, if any, before this type is
		/// first used.
		/// </summary>
		static GKVoiceChat() { if (_GameKitInit._initialized) {} }
		public static bool InstancesRespondToSelector(string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector("GKVoiceChat", selectorName);
		}

		public static bool ClassExists
		{
			get {
				return InstancesRespondToSelector("init");
			}
		}

		/// <summary>
		/// Static query that can be called without creating a GKVoiceChat.
		/// </summary>
		public static bool IsVoIPAllowed()
		{
			return UP_GKVoiceChat_isVoIPAllowed();
		}

		public virtual bool active {
			get {
				return UP_GKVoiceChat_get_active(Uuid);
			}

			set {
				UP_GKVoiceChat_set_active(Uuid, value);
			}
		}

		public virtual string name {
			get {
				return UP_GKVoiceChat_get_name(Uuid);
			}
		}

		public virtual object[] playerIDs {
			get {
				// The native getter returns a serialized string. The as object[] cast yields null
				// if _Serializer produces anything other than an object array.
				return _Serializer._Deserialize(UP_GKVoiceChat_get_playerIDs(Uuid)) as object[];
			}
		}

		/// <summary>
		/// Write-only. A null value sends an empty string; otherwise native receives the key from
		/// _CallbackCache._Add, which pairs the Action with this object and the static adapter
		/// below.
		/// </summary>
		public virtual Action<string, GKVoiceChatPlayerState> playerStateUpdateHandler {
			set {
				UP_GKVoiceChat_set_playerStateUpdateHandler(Uuid, value == null ? "" : _CallbackCache._Add(new _CallbackCache.HelperDelegate(_set_playerStateUpdateHandler_value_callback), value, this));
			}
		}
		/// <summary>
		/// Receives the registered Action and the argument dictionary, and returns null since the
		/// handler produces no result.
		/// </summary>
		private static object _set_playerStateUpdateHandler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<string, GKVoiceChatPlayerState>;
			string playerID = args["playerID"] as string;
			// Enum.ToObject accepts any boxed integral value, so the state converts whatever
			// integer type the dictionary holds. A non-integral value throws ArgumentException,
			// and a missing key throws KeyNotFoundException.
			GKVoiceChatPlayerState state = (GKVoiceChatPlayerState)Enum.ToObject(typeof(GKVoiceChatPlayerState), args["state"]);
			_callback(playerID, state);
			return null;
		}

		/// <summary>
		/// The float passes through unchanged; no range is enforced on the C# side.
		/// </summary>
		public virtual float volume {
			get {
				return UP_GKVoiceChat_get_volume(Uuid);
			}

			set {
				UP_GKVoiceChat_set_volume(Uuid, value);
			}
		}

		public virtual void SetMute(bool isMuted, string playerID)
		{
			// Applies to the single player whose ID is passed, so muting several players takes one
			// call each.
			UP_GKVoiceChat_setMute_forPlayer_(Uuid, isMuted, playerID);
		}

		public virtual void Start()
		{
			UP_GKVoiceChat_start(Uuid);
		}

		public virtual void Stop()
		{
			UP_GKVoiceChat_stop(Uuid);
		}
	}
}
