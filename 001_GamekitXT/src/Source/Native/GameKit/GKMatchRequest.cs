/*
 * Wraps a native match-request object, addressed by uuid, whose settings are read and written
 * straight through P/Invoke with no state kept on the C# side. Numeric settings pass as uint, the
 * invite message as a plain string, the invitee list through _Serializer, and the invitee response
 * handler through _CallbackCache, whose key native code later uses to reach a static callback. A
 * static method gets the native maximum player count for a match type without needing an instance.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit {

public class GKMatchRequest : NSObject {
	/// <summary>
	/// Entry points resolved in the process itself. Instance functions take the request's uuid
	/// first; the static one takes only a match type.
	/// </summary>
	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_maxPlayersAllowedForMatchOfType_(uint matchType);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_get_defaultNumberOfPlayers(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_defaultNumberOfPlayers(string objUuid, uint value);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_inviteeResponseHandler(string objUuid, string value);

	[DllImport("__Internal")]
	protected static extern string UP_GKMatchRequest_get_inviteMessage(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_inviteMessage(string objUuid, string value);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_get_maxPlayers(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_maxPlayers(string objUuid, uint value);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_get_minPlayers(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_minPlayers(string objUuid, uint value);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_get_playerAttributes(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playerAttributes(string objUuid, uint value);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatchRequest_get_playerGroup(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playerGroup(string objUuid, uint value);

	[DllImport("__Internal")]
	protected static extern string UP_GKMatchRequest_get_playersToInvite(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatchRequest_set_playersToInvite(string objUuid, string value);

	/// <summary>
	/// Wraps an existing native request. The two-argument form binds the given uuid; the
	/// one-argument form leaves binding to the caller.
	/// </summary>
	public GKMatchRequest(_IosBaseClass._NewHelper helper) : base(helper) {}
	public GKMatchRequest(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
		_Init("GKMatchRequest", uuid);
	}
	/// <summary>
	/// Allocates a new native request. A null or empty uuid from allocation leaves _uuid null
	/// rather than binding it.
	/// </summary>
	public GKMatchRequest() : base(_IosBaseClass._newHelper) {
		var uuid = _IosBaseClass.UP_NSObject_alloc_init("GKMatchRequest");
		if(uuid != null && uuid.Length > 0) {
			_Init("GKMatchRequest", uuid);
		} else {
			_uuid = null;
		}
	}
	/// <summary>
	/// Reading _GameKitInit._initialized runs that class's static initialization first; the empty
	/// body has no other effect.
	/// </summary>
	static GKMatchRequest() {
		if(_GameKitInit._initialized) {}
	}
	public static bool InstancesRespondToSelector(string selectorName) {
		return NSObject.UP_NSObject_instancesRespondToSelector("GKMatchRequest", selectorName);
	}
	public static bool ClassExists {
		get { return InstancesRespondToSelector("init"); }
	}
	/// <summary>
	/// Sends the enum as its uint value; no instance or uuid is involved.
	/// </summary>
	public static uint MaxPlayersAllowed(GKMatchType matchType) {
		return UP_GKMatchRequest_maxPlayersAllowedForMatchOfType_((uint)matchType);
	}
	/// <summary>
	/// Each getter asks native code afresh and each setter writes immediately, so nothing is cached
	/// on the C# side and a getter always reports the current native value. The remaining numeric
	/// properties work the same way.
	/// </summary>
	public virtual uint defaultNumberOfPlayers {
		get {
			return UP_GKMatchRequest_get_defaultNumberOfPlayers(Uuid);
		}
		set {
			UP_GKMatchRequest_set_defaultNumberOfPlayers(Uuid, value);
		}
	}
	/// <summary>
	/// Write-only. The handler is stored in _CallbackCache together with this request, and its key
	/// is sent to native code; null sends "" instead.
	/// </summary>
	public virtual Action<String, GKInviteeResponse> inviteeResponseHandler {
		set { UP_GKMatchRequest_set_inviteeResponseHandler(Uuid, value == null ? "" : _CallbackCache._Add(_set_inviteeResponseHandler_value_callback, value, this)); }
	}
	/// <summary>
	/// Takes the player id (null if that entry is not a string) and converts the boxed response to
	/// the enum with Enum.ToObject before invoking the handler. It returns null because the handler
	/// has no result.
	/// </summary>
	static object _set_inviteeResponseHandler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<String, GKInviteeResponse>;
		var playerID = args["playerID"] as String;
		var response = (GKInviteeResponse)Enum.ToObject(typeof(GKInviteeResponse), args["response"]);
		_callback(playerID, response);
		return null;
	}
	/// <summary>
	/// The string is marshalled as-is in both directions, with no serialization step.
	/// </summary>
	public virtual string inviteMessage {
		get {
			return UP_GKMatchRequest_get_inviteMessage(Uuid);
		}
		set {
			UP_GKMatchRequest_set_inviteMessage(Uuid, value);
		}
	}
	public virtual uint maxPlayers {
		get {
			return UP_GKMatchRequest_get_maxPlayers(Uuid);
		}
		set {
			UP_GKMatchRequest_set_maxPlayers(Uuid, value);
		}
	}
	public virtual uint minPlayers {
		get {
			return UP_GKMatchRequest_get_minPlayers(Uuid);
		}
		set {
			UP_GKMatchRequest_set_minPlayers(Uuid, value);
		}
	}
	public virtual uint playerAttributes {
		get {
			return UP_GKMatchRequest_get_playerAttributes(Uuid);
		}
		set {
			UP_GKMatchRequest_set_playerAttributes(Uuid, value);
		}
	}
	public virtual uint playerGroup {
		get {
			return UP_GKMatchRequest_get_playerGroup(Uuid);
		}
		set {
			UP_GKMatchRequest_set_playerGroup(Uuid, value);
		}
	}
	/// <summary>
	/// Round-trips through _Serializer. The getter's as cast yields null when the deserialized
	/// value is not an object array, and the setter hands the array, possibly null, to _Serialize.
	/// </summary>
	public virtual object[] playersToInvite {
		get {
			var returnValue = UP_GKMatchRequest_get_playersToInvite(Uuid);
			return _Serializer._Deserialize(returnValue) as object[];
		}
		set {
			UP_GKMatchRequest_set_playersToInvite(Uuid, _Serializer._Serialize(value));
		}
	}
}
}
