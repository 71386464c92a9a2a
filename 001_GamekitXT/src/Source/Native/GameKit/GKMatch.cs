/*
 * Wraps a native match object, addressed by a uuid string, behind C# properties, methods and
 * events that forward to P/Invoke entry points in the process image ("__Internal"). Objects cross
 * the boundary as uuids resolved through _ObjectCache, and collections go through _Serializer.
 * Completion blocks are registered in _CallbackCache; native code receives the returned key and
 * later calls a static callback that unpacks an argument dictionary. The three events and
 * shouldReinvitePlayerHandler share one lazily built _GKMatchDelegate, which is installed as the
 * native delegate on first use and fans native delegate calls out to the subscribed handlers.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.GameKit {

public class GKMatch : NSObject {
	/// <summary>
	/// Bridge shared by all three events and shouldReinvitePlayerHandler. It stays null until the
	/// first subscription or handler assignment, and none of those members touches the native
	/// delegate before then.
	/// </summary>
	private _GKMatchDelegate _Delegate;

    /// <summary>
    /// Argument holders for the three events; each only carries, in readonly fields, the values the
    /// matching delegate callback delivered.
    /// </summary>
    public class DidFailEventArgs : EventArgs {
        public readonly NSError error;
        public DidFailEventArgs(NSError error) {
            this.error = error;
        }
    }
    public class DidReceiveEventArgs : EventArgs {
        public readonly NSData data;
        public readonly string playerID;
        public DidReceiveEventArgs(NSData data, string playerID) {
            this.data = data;
            this.playerID = playerID;
        }
    }
    public class PlayerDidChangeStateEventArgs : EventArgs {
        public readonly string playerID;
        public readonly GKPlayerConnectionState state;
        public PlayerDidChangeStateEventArgs(string playerID, GKPlayerConnectionState state) {
            this.playerID = playerID;
            this.state = state;
        }
    }
    /// <summary>
    /// Subscribing does three things in order: build the bridge if absent, install it as the native
    /// delegate whenever the Delegate getter yields some other object (for instance after Delegate
    /// was assigned elsewhere), then append the handler to the bridge's multicast field. The other
    /// two events and the shouldReinvitePlayerHandler setter repeat this sequence.
    /// </summary>
    public event EventHandler<DidFailEventArgs> DidFail {
        add {
            if(_Delegate == null) {
                _Delegate = new _GKMatchDelegate();
            }
            if(Delegate != _Delegate) {
                Delegate = _Delegate;
            }
            _Delegate._DidFailHandlers += value;
        }
        // Unsubscribing only edits the bridge's handler list. The bridge stays installed as the
        // native delegate even when every list is empty; its overrides then do nothing, and
        // ShouldReinvitePlayer answers false.
        remove {
            if(_Delegate != null) {
                _Delegate._DidFailHandlers -= value;
            }
        }
    }
    public event EventHandler<DidReceiveEventArgs> DidReceive {
        add {
            if(_Delegate == null) {
                _Delegate = new _GKMatchDelegate();
            }
            if(Delegate != _Delegate) {
                Delegate = _Delegate;
            }
            _Delegate._DidReceiveHandlers += value;
        }
        remove {
            if(_Delegate != null) {
                _Delegate._DidReceiveHandlers -= value;
            }
        }
    }
    public event EventHandler<PlayerDidChangeStateEventArgs> PlayerDidChangeState {
        add {
            if(_Delegate == null) {
                _Delegate = new _GKMatchDelegate();
            }
            if(Delegate != _Delegate) {
                Delegate = _Delegate;
            }
            _Delegate._PlayerDidChangeStateHandlers += value;
        }
        remove {
            if(_Delegate != null) {
                _Delegate._PlayerDidChangeStateHandlers -= value;
            }
        }
    }
    /// <summary>
    /// Single-slot handler rather than an event, so assigning replaces any previous function. The
    /// getter returns null without creating or installing the bridge when nothing was assigned.
    /// Assigning null still installs the bridge and makes ShouldReinvitePlayer answer false.
    /// </summary>
    public Func<GKMatch, String, bool> shouldReinvitePlayerHandler {
        get {
            if(_Delegate == null) {
                return null;
            }
            return _Delegate._ShouldReinvitePlayerHandler;
        }
        set {
            if(_Delegate == null) {
                _Delegate = new _GKMatchDelegate();
            }
            if(Delegate != _Delegate) {
                Delegate = _Delegate;
            }
            _Delegate._ShouldReinvitePlayerHandler = value;
        }
    }

	/// <summary>
	/// Native entry points resolved in the process itself. Every instance call takes the receiver's
	/// uuid first, and objects, collections and callbacks travel as strings (uuid, serialized form
	/// or cache key), with "" standing for null.
	/// </summary>
	[DllImport("__Internal")]
	protected static extern string UP_GKMatch_get_delegate(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatch_set_delegate(string objUuid, string value);

	[DllImport("__Internal")]
	protected static extern uint UP_GKMatch_get_expectedPlayerCount(string objUuid);

	[DllImport("__Internal")]
	protected static extern string UP_GKMatch_get_playerIDs(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatch_chooseBestHostPlayerWithCompletionHandler_(string objUuid, string completionHandler);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatch_disconnect(string objUuid);

	[DllImport("__Internal")]
	protected static extern void UP_GKMatch_rematchWithCompletionHandler_(string objUuid, string completionHandler);

	[DllImport("__Internal")]
	protected static extern bool UP_GKMatch_sendData_toPlayers_withDataMode_error_(string objUuid, string data, string playerIDs, int mode, string error);

	[DllImport("__Internal")]
	protected static extern bool UP_GKMatch_sendDataToAllPlayers_withDataMode_error_(string objUuid, string data, int mode, string error);

	[DllImport("__Internal")]
	protected static extern string UP_GKMatch_voiceChatWithName_(string objUuid, string name);

	/// <summary>
	/// Wraps an existing native object. The one-argument form leaves binding to the caller; the
	/// two-argument form binds the given uuid.
	/// </summary>
	public GKMatch(_IosBaseClass._NewHelper helper) : base(helper) {}
	public GKMatch(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
		_Init("GKMatch", uuid);
	}
	/// <summary>
	/// Creates a fresh native object. If allocation yields a null or empty uuid, the wrapper is
	/// left with a null _uuid instead of being bound.
	/// </summary>
	public GKMatch() : base(_IosBaseClass._newHelper) {
		var uuid = _IosBaseClass.UP_NSObject_alloc_init("GKMatch");
		if(uuid != null && uuid.Length > 0) {
			_Init("GKMatch", uuid);
		} else {
			_uuid = null;
		}
	}
	/// <summary>
	/// Reading _GameKitInit._initialized forces that class's static initialization before GKMatch
	/// is used; the if body is empty, so the read has no other effect.
	/// </summary>
	static GKMatch() {
		if(_GameKitInit._initialized) {}
	}
	public static bool InstancesRespondToSelector(string selectorName) {
		return NSObject.UP_NSObject_instancesRespondToSelector("GKMatch", selectorName);
	}
	/// <summary>
	/// Reports the class as present only when native instances answer the init selector.
	/// </summary>
	public static bool ClassExists {
		get { return InstancesRespondToSelector("init"); }
	}
	/// <summary>
	/// The getter resolves the native delegate's uuid into a wrapper through _ObjectCache, and the
	/// setter sends "" for null to clear it. The event accessors compare this getter's result with
	/// _Delegate, so what _ObjectCache returns for the bridge's uuid decides whether the bridge is
	/// reassigned.
	/// </summary>
	public virtual GKMatchDelegate Delegate {
		get {
			var uuid = UP_GKMatch_get_delegate(Uuid);
			return _ObjectCache._Create(typeof(GKMatchDelegate), uuid) as GKMatchDelegate;
		}
		set {
			UP_GKMatch_set_delegate(Uuid, value == null ? "" : value.Uuid);
		}
	}
	public virtual uint expectedPlayerCount {
		get {
			return UP_GKMatch_get_expectedPlayerCount(Uuid);
		}
	}
	/// <summary>
	/// Deserializes the native list. The as cast yields null rather than throwing when the
	/// deserialized value is not an object array.
	/// </summary>
	public virtual object[] playerIDs {
		get {
			var returnValue = UP_GKMatch_get_playerIDs(Uuid);
			return _Serializer._Deserialize(returnValue) as object[];
		}
	}

	/// <summary>
	/// A null handler sends "" so nothing is registered. Otherwise the static unpacking callback,
	/// the handler and this match go into _CallbackCache, and native code receives the returned
	/// key.
	/// </summary>
	public virtual void ChooseBestHostPlayer(System.Action<String> completionHandler) {
		UP_GKMatch_chooseBestHostPlayerWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_chooseBestHostPlayerWithCompletionHandler__completionHandler_callback, completionHandler, this));
	}
	/// <summary>
	/// Reached through the cache with the stored handler and the native argument dictionary. It
	/// reads the "playerID" entry (null if that entry is not a string) and returns null because the
	/// block has no result.
	/// </summary>
	static object _chooseBestHostPlayerWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<String>;
		var playerID = args["playerID"] as String;
		_callback(playerID);
		return null;
	}
	public virtual void Disconnect() {
		UP_GKMatch_disconnect(Uuid);
	}
	public virtual void Rematch(Action<GKMatch, NSError> completionHandler) {
		UP_GKMatch_rematchWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_rematchWithCompletionHandler__completionHandler_callback, completionHandler, this));
	}
	/// <summary>
	/// Rebuilds wrappers for the new match and the error from their uuid strings before calling the
	/// handler, so the caller receives C# objects rather than raw uuids.
	/// </summary>
	static object _rematchWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
		var _callback = _callbackGeneric as Action<GKMatch, NSError>;
		var match = _ObjectCache._Create(typeof(GKMatch), args["match"] as String) as GKMatch;
		var error = _ObjectCache._Create(typeof(NSError), args["error"] as String) as NSError;
		_callback(match, error);
		return null;
	}
	/// <summary>
	/// Data and error are passed as uuids ("" for null), the recipient list is serialized, and mode
	/// is sent as its integer value. The result is the native call's boolean.
	/// </summary>
	public virtual bool SendData(NSData data, object[] playerIDs, GKMatchSendDataMode mode, NSError error) {
		return UP_GKMatch_sendData_toPlayers_withDataMode_error_(Uuid, data == null ? "" : data.Uuid, _Serializer._Serialize(playerIDs), (int)mode, error == null ? "" : error.Uuid);
	}
	/// <summary>
	/// Same marshalling as SendData, without a recipient list.
	/// </summary>
	public virtual bool SendDataToAllPlayers(NSData data, GKMatchSendDataMode mode, NSError error) {
		return UP_GKMatch_sendDataToAllPlayers_withDataMode_error_(Uuid, data == null ? "" : data.Uuid, (int)mode, error == null ? "" : error.Uuid);
	}
	/// <summary>
	/// Wraps whatever uuid native code returns for the named channel.
	/// </summary>
	public virtual GKVoiceChat VoiceChat(string name) {
		var uuid = UP_GKMatch_voiceChatWithName_(Uuid, name);
		return _ObjectCache._Create(typeof(GKVoiceChat), uuid) as GKVoiceChat;
	}
	/// <summary>
	/// Bridge that turns native delegate callbacks into the GKMatch events. It overrides all three
	/// optional methods, so GKMatchDelegate._InitImplementedMethods registers every optional
	/// selector for it, not only those that currently have handlers.
	/// </summary>
	internal class _GKMatchDelegate : GKMatchDelegate {
		internal EventHandler<DidFailEventArgs> _DidFailHandlers;
		internal EventHandler<DidReceiveEventArgs> _DidReceiveHandlers;
		internal EventHandler<PlayerDidChangeStateEventArgs> _PlayerDidChangeStateHandlers;
		internal Func<GKMatch, string, bool> _ShouldReinvitePlayerHandler;
		public _GKMatchDelegate() : base() {
		}
		/// <summary>
		/// Each override raises its event with the match as sender and does nothing while its
		/// handler list is null.
		/// </summary>
		public override void DidFail(GKMatch match, NSError error) {
			if(_DidFailHandlers != null) {
				_DidFailHandlers(match, new DidFailEventArgs(error));
			}
		}
		public override void DidReceive(GKMatch match, NSData data, string playerID) {
			if(_DidReceiveHandlers != null) {
				_DidReceiveHandlers(match, new DidReceiveEventArgs(data, playerID));
			}
		}
		public override void PlayerDidChangeState(GKMatch match, string playerID, GKPlayerConnectionState state) {
			if(_PlayerDidChangeStateHandlers != null) {
				_PlayerDidChangeStateHandlers(match, new PlayerDidChangeStateEventArgs(playerID, state));
			}
		}
		/// <summary>
		/// Falls back to false when no function is assigned, the same answer as the base class
		/// default.
		/// </summary>
		public override bool ShouldReinvitePlayer(GKMatch match, string playerID) {
			if(_ShouldReinvitePlayerHandler != null) {
				return _ShouldReinvitePlayerHandler(match, playerID);
			}
			return false;
		}
	}
}
}
