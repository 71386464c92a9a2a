/*
 * Base for match delegates written in C#: a subclass overrides the methods it needs, and during
 * initialization the class wires a native callback for each one and tells the native proxy which
 * exist. DidReceive is abstract and always wired. The other three are wired, and reported as
 * optional selectors, only when a subclass overrides them. Each wiring goes through a write-only
 * property that stores the handler in _CallbackCache and passes its key to native code. A matching
 * static callback later rebuilds wrapper objects from the argument dictionary and invokes the
 * handler.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit {

public abstract class GKMatchDelegate : _IosBaseDelegate {
	/// <summary>
	/// Hold the delegates built from this instance's overrides. A field stays null for any optional
	/// method that was not overridden.
	/// </summary>
	private Action<GKMatch, NSError> _match_didFailWithError__handler_ref;
	private Action<GKMatch, NSData, string> _match_didReceiveData_fromPlayer__handler_ref;
	private Action<GKMatch, string, GKPlayerConnectionState> _match_player_didChangeState__handler_ref;
	private Func<GKMatch, string, bool> _match_shouldReinvitePlayer__handler_ref;
	/// <summary>
	/// Public subclasses are backed by the native class named UP_GKMatchDelegate; the protected
	/// constructor lets a derived wrapper name a different native class.
	/// </summary>
	public GKMatchDelegate() : base(_IosBaseClass._newHelper, "UP_GKMatchDelegate") {}
	protected GKMatchDelegate(_NewHelper helper, string className) : base(helper, className) {}
	static GKMatchDelegate() {
		if(_GameKitInit._initialized) {}
	}
	/// <summary>
	/// Detects overrides by binding each virtual method to a delegate: binding picks the most
	/// derived implementation, so its DeclaringType differs from GKMatchDelegate exactly when a
	/// subclass overrides the method. For example, a subclass overriding only DidReceive and
	/// DidFail gets both wired, but only match:didFailWithError: is reported as optional.
	/// </summary>
	protected override void _InitImplementedMethods() {
		base._InitImplementedMethods();
		var type = typeof(GKMatchDelegate);
		var optionals = new List<string>();
		if(new Action<GKMatch, NSError>(DidFail).Method.DeclaringType != type) {
			_match_didFailWithError__handler_ref = DidFail;
			_match_didFailWithError__handler = _match_didFailWithError__handler_ref;
			optionals.Add("match:didFailWithError:");
		}
		// Every concrete subclass must implement DidReceive because it is abstract, so it is wired
		// unconditionally and never listed as an optional selector.
		_match_didReceiveData_fromPlayer__handler_ref = DidReceive;
		_match_didReceiveData_fromPlayer__handler = _match_didReceiveData_fromPlayer__handler_ref;
		if(new Action<GKMatch, string, GKPlayerConnectionState>(PlayerDidChangeState).Method.DeclaringType != type) {
			_match_player_didChangeState__handler_ref = PlayerDidChangeState;
			_match_player_didChangeState__handler = _match_player_didChangeState__handler_ref;
			optionals.Add("match:player:didChangeState:");
		}
		if(new Func<GKMatch, string, bool>(ShouldReinvitePlayer).Method.DeclaringType != type) {
			_match_shouldReinvitePlayer__handler_ref = ShouldReinvitePlayer;
			_match_shouldReinvitePlayer__handler = _match_shouldReinvitePlayer__handler_ref;
			optionals.Add("match:shouldReinvitePlayer:");
		}
		// The native call is skipped when no optional method is overridden.
		if(optionals.Count > 0) {
			UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
		}
	}
	public virtual void DidFail(GKMatch match, NSError error) {}
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchDelegate_set__match_didFailWithError__handler(string objUuid, string value);
	/// <summary>
	/// Write-only. A null value sends ""; otherwise the key from _CallbackCache is sent, with this
	/// instance stored alongside the handler. The other three handler properties follow the same
	/// pattern.
	/// </summary>
	private Action<GKMatch, NSError> _match_didFailWithError__handler {
		set { UP_GKMatchDelegate_set__match_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__match_didFailWithError__handler_value_callback, value, this)); }
	}
	static object _set__match_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<GKMatch, NSError>;
		var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as String) as GKMatch;
		var error = _ObjectCache._Create(typeof(NSError), args["error"] as String) as NSError;
		_callback(match, error);
		return null;
	}
	public abstract void DidReceive(GKMatch match, NSData data, string playerID);
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchDelegate_set__match_didReceiveData_fromPlayer__handler(string objUuid, string value);
	private Action<GKMatch, NSData, string> _match_didReceiveData_fromPlayer__handler {
		set { UP_GKMatchDelegate_set__match_didReceiveData_fromPlayer__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__match_didReceiveData_fromPlayer__handler_value_callback, value, this)); }
	}
	static object _set__match_didReceiveData_fromPlayer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<GKMatch, NSData, string>;
		var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as String) as GKMatch;
		var data = _ObjectCache._Create(typeof(NSData), args["data"] as String) as NSData;
		var playerID = args["playerID"] as String;
		_callback(match, data, playerID);
		return null;
	}
	public virtual void PlayerDidChangeState(GKMatch match, string playerID, GKPlayerConnectionState state) {}
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchDelegate_set__match_player_didChangeState__handler(string objUuid, string value);
	private Action<GKMatch, string, GKPlayerConnectionState> _match_player_didChangeState__handler {
		set { UP_GKMatchDelegate_set__match_player_didChangeState__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__match_player_didChangeState__handler_value_callback, value, this)); }
	}
	static object _set__match_player_didChangeState__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<GKMatch, string, GKPlayerConnectionState>;
		var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as String) as GKMatch;
		var playerID = args["playerID"] as String;
		// Enum.ToObject converts any boxed integral value, whereas an unboxing cast would need the
		// boxed type to match the enum's underlying type exactly.
		var state = (GKPlayerConnectionState)Enum.ToObject(typeof(GKPlayerConnectionState), args["state"]);
		_callback(match, playerID, state);
		return null;
	}
	/// <summary>
	/// Default answer when not overridden. Because _InitImplementedMethods detects that this base
	/// version is in use, it is then not registered natively at all.
	/// </summary>
	public virtual bool ShouldReinvitePlayer(GKMatch match, string playerID) {
		return false;
	}
	[DllImport("__Internal")]
	protected static extern void UP_GKMatchDelegate_set__match_shouldReinvitePlayer__handler(string objUuid, string value);
	private Func<GKMatch, string, bool> _match_shouldReinvitePlayer__handler {
		set { UP_GKMatchDelegate_set__match_shouldReinvitePlayer__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__match_shouldReinvitePlayer__handler_value_callback, value, this)); }
	}
	static object _set__match_shouldReinvitePlayer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Func<GKMatch, string, bool>;
		var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as String) as GKMatch;
		var playerID = args["playerID"] as String;
		// Unlike the other callbacks, this one has a result: the handler's bool is serialized and
		// returned so native code can read the answer.
		return _Serializer._Serialize(_callback(match, playerID));
	}
}
}
