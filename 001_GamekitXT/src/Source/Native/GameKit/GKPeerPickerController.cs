/*
 * Wraps a native GameKit peer picker that is identified by a uuid string, and forwards every
 * property read, property write and show or dismiss call through P/Invoke functions keyed by that
 * uuid. The managed events and the session-factory callback all go through one delegate object,
 * which is created lazily and installed as the native delegate the first time a handler is
 * attached. That delegate's overrides turn native callbacks into calls on the stored handlers, and
 * the nested EventArgs classes carry the callback arguments.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.GameKit {
	public class GKPeerPickerController : NSObject {
		public class DidConnectPeerEventArgs : EventArgs {
			public readonly string peerID;
			public readonly GKSession session;

			public DidConnectPeerEventArgs(string peerID, GKSession session) {
				this.peerID = peerID;
				this.session = session;
			}
		}
		public class DidSelectEventArgs : EventArgs {
			public readonly GKPeerPickerConnectionType type;

			public DidSelectEventArgs(GKPeerPickerConnectionType type) {
				this.type = type;
			}
		}
		/// <summary>
		/// Keeps one handler field for each native callback, and each override checks its field
		/// first. When nothing is attached, the void callbacks do nothing and GetSession returns
		/// null.
		/// </summary>
		internal class _GKPeerPickerControllerDelegate : GKPeerPickerControllerDelegate {
			internal EventHandler<GKPeerPickerController.DidConnectPeerEventArgs> _DidConnectPeerHandlers;
			internal EventHandler<GKPeerPickerController.DidSelectEventArgs> _DidSelectHandlers;
			internal Func<GKPeerPickerController, GKPeerPickerConnectionType, GKSession> _GetSessionHandler;
			internal EventHandler<EventArgs> _DidCancelHandlers;
			
			public override void DidConnectPeer(GKPeerPickerController picker, string peerID, GKSession session) {
				if (_DidConnectPeerHandlers != null) {
					_DidConnectPeerHandlers(picker, new GKPeerPickerController.DidConnectPeerEventArgs(peerID, session));
				}
			}
			
			public override void DidSelect(GKPeerPickerController picker, GKPeerPickerConnectionType type) {
				if (_DidSelectHandlers != null) {
					_DidSelectHandlers(picker, new GKPeerPickerController.DidSelectEventArgs(type));
				}
			}
			
			/// <summary>
			/// The handler is a Func, so if several are combined, C# returns only the last one's
			/// session.
			/// </summary>
			public override GKSession GetSession(GKPeerPickerController picker, GKPeerPickerConnectionType type) {
				if (_GetSessionHandler != null) {
					return _GetSessionHandler(picker, type);
				}
				return null;
			}
			
			public override void DidCancel(GKPeerPickerController picker) {
				if (_DidCancelHandlers != null) {
					_DidCancelHandlers(picker, EventArgs.Empty);
				}
			}
		}

		[DllImport ("__Internal")]
		protected static extern uint UP_GKPeerPickerController_get_connectionTypesMask(string objUuid);

		[DllImport ("__Internal")]
		protected static extern void UP_GKPeerPickerController_set_connectionTypesMask(string objUuid, uint value);

		[DllImport ("__Internal")]
		protected static extern string UP_GKPeerPickerController_get_delegate(string objUuid);

		[DllImport ("__Internal")]
		protected static extern void UP_GKPeerPickerController_set_delegate(string objUuid, string value);

		[DllImport ("__Internal")]
		protected static extern bool UP_GKPeerPickerController_get_visible(string objUuid);

		[DllImport ("__Internal")]
		protected static extern void UP_GKPeerPickerController_dismiss(string objUuid);

		[DllImport ("__Internal")]
		protected static extern void UP_GKPeerPickerController_show(string objUuid);

		public GKPeerPickerController(_IosBaseClass._NewHelper helper) : base(helper) {
		}

		public GKPeerPickerController(_IosBaseClass._NewHelper helper, string uuid) : base(helper) {
			_Init("GKPeerPickerController", uuid);
		}

		/// <summary>
		/// Allocates the native object by class name. If the returned uuid is null or empty, _uuid
		/// is set to null instead of calling _Init, so the wrapper has no native counterpart.
		/// </summary>
		public GKPeerPickerController() : base(_IosBaseClass._newHelper) {
			string uuid = UP_NSObject_alloc_init("GKPeerPickerController");
			if (uuid != null && uuid.Length > 0) {
				_Init("GKPeerPickerController", uuid);
			}
			else {
				this._uuid = null;
			}
		}

		/// <summary>
		/// Reading the flag makes sure _GameKitInit's static initialization has run before this
		/// type is used.
		/// </summary>
		static GKPeerPickerController() {
			bool x = _GameKitInit._initialized;
		}
		
		/// <summary>
		/// Creates the shared delegate the first time a handler is added. It writes the native
		/// delegate only when the Delegate getter, which makes a native call and looks up the
		/// object cache, returns something other than that shared instance. Removing the last
		/// handler leaves the delegate installed.
		/// </summary>
		public event EventHandler<GKPeerPickerController.DidConnectPeerEventArgs> DidConnectPeer {
			add {
				if (_Delegate == null) {
					_Delegate = new GKPeerPickerController._GKPeerPickerControllerDelegate();
				}
				if (this.Delegate != _Delegate) this.Delegate = _Delegate;
				_Delegate._DidConnectPeerHandlers += value;
			}
			remove {
				if (_Delegate != null) {
					_Delegate._DidConnectPeerHandlers -= value;
				}
			}
		}
		
		public event EventHandler<GKPeerPickerController.DidSelectEventArgs> DidSelect {
			add {
				if (_Delegate == null) {
					_Delegate = new GKPeerPickerController._GKPeerPickerControllerDelegate();
				}
				if (this.Delegate != _Delegate) this.Delegate = _Delegate;
				_Delegate._DidSelectHandlers += value;
			}
			remove {
				if (_Delegate != null) {
					_Delegate._DidSelectHandlers -= value;
				}
			}
		}
		
		public event EventHandler<EventArgs> DidCancel {
			add {
				if (_Delegate == null) {
					_Delegate = new GKPeerPickerController._GKPeerPickerControllerDelegate();
				}
				if (this.Delegate != _Delegate) this.Delegate = _Delegate;
				_Delegate._DidCancelHandlers += value;
			}
			remove {
				if (_Delegate != null) {
					_Delegate._DidCancelHandlers -= value;
				}
			}
		}

		/// <summary>
		/// Shared by all three events and by getSessionHandler. Nothing in this class resets it to
		/// null.
		/// </summary>
		private GKPeerPickerController._GKPeerPickerControllerDelegate _Delegate;
		
		/// <summary>
		/// The getter returns null without creating the delegate. The setter installs the delegate
		/// the same way the event add accessors do, and it replaces any previous handler rather
		/// than combining with it.
		/// </summary>
		public System.Func<GKPeerPickerController, GKPeerPickerConnectionType, GKSession> getSessionHandler {
			get {
				if (_Delegate == null) {
					return null;
				}
				return _Delegate._GetSessionHandler;
			}
			set {
				if (_Delegate == null) {
					_Delegate = new GKPeerPickerController._GKPeerPickerControllerDelegate();
				}
				if (this.Delegate != _Delegate) this.Delegate = _Delegate;
				_Delegate._GetSessionHandler = value;
			}
		}

		public static bool InstancesRespondToSelector(string selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector("GKPeerPickerController", selectorName);
		}

		/// <summary>
		/// Treats the class as present when its instances respond to "init".
		/// </summary>
		public static bool ClassExists {
			get {
				return GKPeerPickerController.InstancesRespondToSelector("init");
			}
		}

		public virtual GKPeerPickerConnectionType connectionTypesMask {
			get {
				// The native uint is cast straight to the flags enum. Bit combinations that match
				// no declared member pass through unchanged.
				uint mask = UP_GKPeerPickerController_get_connectionTypesMask(Uuid);
				return (GKPeerPickerConnectionType)mask;
			}
			set {
				UP_GKPeerPickerController_set_connectionTypesMask(Uuid, (uint)value);
			}
		}

		public virtual GKPeerPickerControllerDelegate Delegate {
			get {
				// The native side returns the delegate's uuid, and the object cache maps it to a
				// managed wrapper of the delegate type.
				string delegateUuid = UP_GKPeerPickerController_get_delegate(Uuid);
				return _ObjectCache._Create(typeof(GKPeerPickerControllerDelegate), delegateUuid) as GKPeerPickerControllerDelegate;
			}
			set {
				// A null delegate is sent as an empty uuid string.
				UP_GKPeerPickerController_set_delegate(Uuid, value == null ? "" : value.Uuid);
			}
		}

		public virtual bool visible {
			get {
				return UP_GKPeerPickerController_get_visible(Uuid);
			}
		}

		/// <summary>
		/// Forwards to the native picker, as Show does.
		/// </summary>
		public virtual void Dismiss() {
			UP_GKPeerPickerController_dismiss(Uuid);
		}

		public virtual void Show() {
			UP_GKPeerPickerController_show(Uuid);
		}
	}

}
