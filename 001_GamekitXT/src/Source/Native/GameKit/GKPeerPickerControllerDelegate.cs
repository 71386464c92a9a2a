/*
 * Connects a native peer-picker delegate to C# virtual methods. When `_InitImplementedMethods`
 * runs, it checks each of the four virtual methods. For each one a subclass overrides, it wraps
 * the method in a delegate, stores that delegate in `_CallbackCache`, and passes the returned key
 * to a native setter along with this object's `Uuid`. It then sends the combined list of
 * overridden selector names to `UP_ProtocolBase_add_optionals`. When the native side fires a
 * selector, the matching static callback rebuilds managed objects from the argument dictionary and
 * invokes the stored delegate.
 */
namespace TELREVIK.iOS.Native.GameKit {
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using TELREVIK.iOS.Native.Internals;
	using TELREVIK.iOS.Native.Foundation;
	using TELREVIK.iOS.Native.UIKit;

	/// <summary>
	/// Represents an GKPeerPickerControllerDelegate object.
	/// </summary>
	public class GKPeerPickerControllerDelegate : _IosBaseDelegate {
		/// <summary>
		/// C# mirror for Objective-C 'peerPickerController:didConnectPeer:toSession:' selector.
		/// </summary>
		public virtual void DidConnectPeer(GKPeerPickerController picker, string peerID, GKSession session) {
		}

		/// <summary>
		/// C# mirror for Objective-C 'peerPickerController:didSelectConnectionType:' selector.
		/// </summary>
		public virtual void DidSelect(GKPeerPickerController picker, GKPeerPickerConnectionType type) {
		}

		/// <summary>
		/// C# mirror for Objective-C 'peerPickerController:sessionForConnectionType:' selector.
		/// </summary>
		public virtual GKSession GetSession(GKPeerPickerController picker, GKPeerPickerConnectionType type) {
			// Returning null is only the base behaviour. The base method is not registered with
			// native code unless a subclass overrides it, so this value reaches native code only
			// when an override calls base.
			return null;
		}

		/// <summary>
		/// C# mirror for Objective-C 'peerPickerControllerDidCancel:' selector.
		/// </summary>
		public virtual void DidCancel(GKPeerPickerController picker) {
		}

		/// <summary>
		/// Native setter that binds one selector of the object identified by `objUuid` to a
		/// callback key. An empty key is passed when the handler is null.
		/// </summary>
		[DllImport("__Internal", EntryPoint="UP_GKPeerPickerControllerDelegate_set__peerPickerController_didConnectPeer_toSession__handler")]
		protected static extern void UP_GKPeerPickerControllerDelegate_set__peerPickerController_didConnectPeer_toSession__handler(string objUuid, string value);
		/// <summary>
		/// The write-only property below keeps no copy of the delegate, so this field is where this
		/// object holds the delegate it registered.
		/// </summary>
		System.Action<GKPeerPickerController,string,GKSession> _peerPickerController_didConnectPeer_toSession__handler_ref;
		System.Action<GKPeerPickerController,string,GKSession> _peerPickerController_didConnectPeer_toSession__handler {
			set {
				// `_CallbackCache._Add` pairs the delegate with the static callback that unpacks
				// its arguments, and returns the string key that native code later uses to find
				// them.
				UP_GKPeerPickerControllerDelegate_set__peerPickerController_didConnectPeer_toSession__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__peerPickerController_didConnectPeer_toSession__handler_value_callback, value, this));
			}
		}
		/// <summary>
		/// Called with the stored delegate and the arguments native code sent. A missing key in
		/// `args` makes the dictionary indexer throw `KeyNotFoundException`.
		/// </summary>
		private static object _set__peerPickerController_didConnectPeer_toSession__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Action<GKPeerPickerController,string,GKSession>;
			// Native objects arrive as uuid strings, and `_ObjectCache._Create` turns each one
			// into a managed wrapper of the requested type.
			var picker = _ObjectCache._Create(typeof(GKPeerPickerController), args["picker"] as string) as GKPeerPickerController;
			// The peer ID is passed through as a plain string, with no wrapping.
			string peerID = args["peerID"] as string;
			var session = _ObjectCache._Create(typeof(GKSession), args["session"] as string) as GKSession;
			cb(picker, peerID, session);
			// This selector returns void, so nothing is serialized back.
			return null;
		}

		[DllImport("__Internal", EntryPoint="UP_GKPeerPickerControllerDelegate_set__peerPickerController_didSelectConnectionType__handler")]
		protected static extern void UP_GKPeerPickerControllerDelegate_set__peerPickerController_didSelectConnectionType__handler(string objUuid, string value);
		System.Action<GKPeerPickerController,GKPeerPickerConnectionType> _peerPickerController_didSelectConnectionType__handler_ref;
		System.Action<GKPeerPickerController,GKPeerPickerConnectionType> _peerPickerController_didSelectConnectionType__handler {
			set {
				UP_GKPeerPickerControllerDelegate_set__peerPickerController_didSelectConnectionType__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__peerPickerController_didSelectConnectionType__handler_value_callback, value, this));
			}
		}
		private static object _set__peerPickerController_didSelectConnectionType__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Action<GKPeerPickerController,GKPeerPickerConnectionType>;
			var picker = _ObjectCache._Create(typeof(GKPeerPickerController), args["picker"] as string) as GKPeerPickerController;
			// `Enum.ToObject` turns the boxed numeric value into the enum. It accepts any integral
			// value, including ones with no named member.
			var type = (GKPeerPickerConnectionType)Enum.ToObject(typeof(GKPeerPickerConnectionType), args["type"]);
			cb(picker, type);
			return null;
		}

		[DllImport("__Internal", EntryPoint="UP_GKPeerPickerControllerDelegate_set__peerPickerController_sessionForConnectionType__handler")]
		protected static extern void UP_GKPeerPickerControllerDelegate_set__peerPickerController_sessionForConnectionType__handler(string objUuid, string value);
		/// <summary>
		/// Unlike the other three handlers, this one is a `Func` because the selector must return a
		/// session to native code.
		/// </summary>
		System.Func<GKPeerPickerController,GKPeerPickerConnectionType,GKSession> _peerPickerController_sessionForConnectionType__handler_ref;
		System.Func<GKPeerPickerController,GKPeerPickerConnectionType,GKSession> _peerPickerController_sessionForConnectionType__handler {
			set {
				UP_GKPeerPickerControllerDelegate_set__peerPickerController_sessionForConnectionType__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__peerPickerController_sessionForConnectionType__handler_value_callback, value, this));
			}
		}
		private static object _set__peerPickerController_sessionForConnectionType__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Func<GKPeerPickerController,GKPeerPickerConnectionType,GKSession>;
			var picker = _ObjectCache._Create(typeof(GKPeerPickerController), args["picker"] as string) as GKPeerPickerController;
			var type = (GKPeerPickerConnectionType)Enum.ToObject(typeof(GKPeerPickerConnectionType), args["type"]);
			// The session returned by the delegate is serialized, so native code gets a value it
			// can resolve, rather than a managed reference.
			return _Serializer._Serialize(cb(picker, type));
		}

		[DllImport("__Internal", EntryPoint="UP_GKPeerPickerControllerDelegate_set__peerPickerControllerDidCancel__handler")]
		protected static extern void UP_GKPeerPickerControllerDelegate_set__peerPickerControllerDidCancel__handler(string objUuid, string value);
		System.Action<GKPeerPickerController> _peerPickerControllerDidCancel__handler_ref;
		System.Action<GKPeerPickerController> _peerPickerControllerDidCancel__handler {
			set {
				UP_GKPeerPickerControllerDelegate_set__peerPickerControllerDidCancel__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__peerPickerControllerDidCancel__handler_value_callback, value, this));
			}
		}
		private static object _set__peerPickerControllerDidCancel__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
			var cb = _callbackGeneric as System.Action<GKPeerPickerController>;
			var picker = _ObjectCache._Create(typeof(GKPeerPickerController), args["picker"] as string) as GKPeerPickerController;
			// The only argument is the picker, rebuilt from its uuid in the same way as in the
			// other callbacks.
			cb(picker);
			return null;
		}

		/// <summary>
		/// Creates a new native delegate object under the native class name
		/// `UP_GKPeerPickerControllerDelegate`.
		/// </summary>
		public GKPeerPickerControllerDelegate() : base(_IosBaseClass._newHelper, "UP_GKPeerPickerControllerDelegate") {}
		/// <summary>
		/// Lets subclasses pass their own helper and native class name to the base constructor.
		/// </summary>
		protected GKPeerPickerControllerDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {}

		static GKPeerPickerControllerDelegate() {
			// Reading this static field makes the runtime initialize `_GameKitInit` before this
			// type is used. The branch itself does nothing.
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// Registers native handlers only for the methods that a subclass actually overrides.
		/// </summary>
		protected override void _InitImplementedMethods() {
			// Base registrations run first, so the list built below only covers this protocol's
			// selectors.
			base._InitImplementedMethods();
			var type = typeof(GKPeerPickerControllerDelegate);
			var overridenSelectors = new List<string>();

			// A delegate created from a virtual method binds to the most-derived override. Its
			// `DeclaringType` therefore equals this class only when no subclass overrides
			// `DidConnectPeer`. A method hidden with `new` instead of `override` is not picked up.
			if (new Action<GKPeerPickerController,string,GKSession>(DidConnectPeer).Method.DeclaringType != type) {
				_peerPickerController_didConnectPeer_toSession__handler_ref = new Action<GKPeerPickerController,string,GKSession>(DidConnectPeer);
				// Assigning through the property setter is what makes the native call that binds
				// the selector.
				_peerPickerController_didConnectPeer_toSession__handler = _peerPickerController_didConnectPeer_toSession__handler_ref;
				// Each added name must match the Objective-C selector exactly, including the
				// colons.
				overridenSelectors.Add("peerPickerController:didConnectPeer:toSession:");
			}

			if (new Action<GKPeerPickerController,GKPeerPickerConnectionType>(DidSelect).Method.DeclaringType != type) {
				_peerPickerController_didSelectConnectionType__handler_ref = new Action<GKPeerPickerController,GKPeerPickerConnectionType>(DidSelect);
				_peerPickerController_didSelectConnectionType__handler = _peerPickerController_didSelectConnectionType__handler_ref;
				overridenSelectors.Add("peerPickerController:didSelectConnectionType:");
			}

			// `GetSession` follows the same override check, using a `Func` so that its return
			// value can be forwarded.
			if (new Func<GKPeerPickerController,GKPeerPickerConnectionType,GKSession>(GetSession).Method.DeclaringType != type) {
				_peerPickerController_sessionForConnectionType__handler_ref = new Func<GKPeerPickerController,GKPeerPickerConnectionType,GKSession>(GetSession);
				_peerPickerController_sessionForConnectionType__handler = _peerPickerController_sessionForConnectionType__handler_ref;
				overridenSelectors.Add("peerPickerController:sessionForConnectionType:");
			}

			if (new Action<GKPeerPickerController>(DidCancel).Method.DeclaringType != type) {
				_peerPickerControllerDidCancel__handler_ref = new Action<GKPeerPickerController>(DidCancel);
				_peerPickerControllerDidCancel__handler = _peerPickerControllerDidCancel__handler_ref;
				overridenSelectors.Add("peerPickerControllerDidCancel:");
			}

			// With no overrides, no native call is made and the protocol's optional methods are
			// left as they are.
			if (overridenSelectors.Count > 0) {
				// The selector list is sent as one serialized string in a single native call.
				UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(overridenSelectors));
			}
		}
	}
}
