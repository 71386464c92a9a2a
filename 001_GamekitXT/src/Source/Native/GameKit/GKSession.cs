/*
 * Wraps a native GameKit session object that the managed side knows only by a uuid string. Each
 * property and method passes Uuid and its arguments to an exported native function and converts
 * the result back. Objects cross as uuids, an empty string stands for null, and collections go
 * through _Serializer. Native delegate callbacks reach a private _GKSessionDelegate subclass,
 * which raises them as the four public .NET events. The first subscription to any event creates
 * that single bridge and installs it as the session's native Delegate. So subscribing replaces a
 * Delegate assigned earlier, and assigning Delegate afterwards sends callbacks away from the
 * events.
 */
#region AUTO GENERATED CODE - DO NOT MODIFY!!
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	///<summary>
	///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html
	///</summary>
	public class GKSession : NSObject
	{
		public const string ErrorDomain = "com.apple.gamekit.GKSessionErrorDomain";

#region Event Helper Classes
		/// <summary>
		/// Event data for a failed connection: the peer id and the native error, each copied once
		/// in the constructor into a readonly field.
		/// </summary>
		public class ConnectionWithPeerFailedEventArgs : EventArgs
		{
			public readonly string peerID;
			public readonly TELREVIK.iOS.Native.Foundation.NSError error;
			public ConnectionWithPeerFailedEventArgs(string peerID, TELREVIK.iOS.Native.Foundation.NSError error) : base()
			{
				this.peerID = peerID;
				this.error = error;
			}
		}

		public class DidFailEventArgs : EventArgs
		{
			public readonly TELREVIK.iOS.Native.Foundation.NSError error;
			public DidFailEventArgs(TELREVIK.iOS.Native.Foundation.NSError error) : base()
			{
				this.error = error;
			}
		}

		public class DidReceiveConnectionRequestFromPeerEventArgs : EventArgs
		{
			public readonly string peerID;
			public DidReceiveConnectionRequestFromPeerEventArgs(string peerID) : base()
			{
				this.peerID = peerID;
			}
		}

		/// <summary>
		/// Carries the peer id together with the connection state the native side reported for it.
		/// </summary>
		public class PeerDidChangeStateEventArgs : EventArgs
		{
			public readonly string peerID;
			public readonly GKPeerConnectionState state;
			public PeerDidChangeStateEventArgs(string peerID, GKPeerConnectionState state) : base()
			{
				this.peerID = peerID;
				this.state = state;
			}
		}

		/// <summary>
		/// This bridge overrides all four GKSessionDelegate callbacks, so
		/// GKSessionDelegate._InitImplementedMethods registers every optional selector for it. Each
		/// override raises the matching multicast field and does nothing when that field has no
		/// handler.
		/// </summary>
		internal class _GKSessionDelegate : GKSessionDelegate
		{
			/// <summary>
			/// These handler lists are filled only by the event accessors of the owning GKSession.
			/// Each one is null until the first subscription and becomes null again after the last
			/// handler is removed.
			/// </summary>
			internal EventHandler<ConnectionWithPeerFailedEventArgs> _ConnectionWithPeerFailedHandlers;
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<DidReceiveConnectionRequestFromPeerEventArgs> _DidReceiveConnectionRequestFromPeerHandlers;
			internal EventHandler<PeerDidChangeStateEventArgs> _PeerDidChangeStateHandlers;

			public _GKSessionDelegate() {}

			public override void ConnectionWithPeerFailed(GKSession session, string peerID, TELREVIK.iOS.Native.Foundation.NSError error)
			{
				// The null check is needed because a field with no subscribers is null. The
				// session passed by the native callback becomes the event sender.
				if (_ConnectionWithPeerFailedHandlers != null)
					_ConnectionWithPeerFailedHandlers(session, new ConnectionWithPeerFailedEventArgs(peerID, error));
			}

			public override void DidFail(GKSession session, TELREVIK.iOS.Native.Foundation.NSError error)
			{
				if (_DidFailHandlers != null)
					_DidFailHandlers(session, new DidFailEventArgs(error));
			}

			public override void DidReceiveConnectionRequestFromPeer(GKSession session, string peerID)
			{
				if (_DidReceiveConnectionRequestFromPeerHandlers != null)
					_DidReceiveConnectionRequestFromPeerHandlers(session, new DidReceiveConnectionRequestFromPeerEventArgs(peerID));
			}

			public override void PeerDidChangeState(GKSession session, string peerID, GKPeerConnectionState state)
			{
				if (_PeerDidChangeStateHandlers != null)
					_PeerDidChangeStateHandlers(session, new PeerDidChangeStateEventArgs(peerID, state));
			}
		}
#endregion

		/// <summary>
		/// A bridge created lazily and shared by all four events. It is kept after every handler is
		/// removed, so a later subscription reuses the same object and its remaining handler lists.
		/// </summary>
		GKSession._GKSessionDelegate _Delegate;

		public event EventHandler<ConnectionWithPeerFailedEventArgs> ConnectionWithPeerFailed
		{
			add
			{
				// The first subscription to any of the four events creates the bridge, and later
				// subscriptions reuse it.
				if (_Delegate == null)
					_Delegate = new _GKSessionDelegate();
				// The Delegate getter reads the native delegate on every call. When anything other
				// than the bridge is installed, or nothing is, the bridge replaces it, which
				// overrides any Delegate set by hand.
				if (Delegate != _Delegate)
					Delegate = _Delegate;
				_Delegate._ConnectionWithPeerFailedHandlers += value;
			}
			remove
			{
				// Removing a handler never touches the native Delegate. The bridge stays
				// installed, and callbacks with empty lists do nothing.
				if (_Delegate != null)
					_Delegate._ConnectionWithPeerFailedHandlers -= value;
			}
		}

		/// <summary>
		/// This event, and the two that follow, use the same lazy create-and-install steps as
		/// ConnectionWithPeerFailed, each on its own handler list.
		/// </summary>
		public event EventHandler<DidFailEventArgs> DidFail
		{
			add
			{
				if (_Delegate == null)
					_Delegate = new _GKSessionDelegate();
				if (Delegate != _Delegate)
					Delegate = _Delegate;
				_Delegate._DidFailHandlers += value;
			}
			remove
			{
				if (_Delegate != null)
					_Delegate._DidFailHandlers -= value;
			}
		}

		public event EventHandler<DidReceiveConnectionRequestFromPeerEventArgs> DidReceiveConnectionRequestFromPeer
		{
			add
			{
				if (_Delegate == null)
					_Delegate = new _GKSessionDelegate();
				if (Delegate != _Delegate)
					Delegate = _Delegate;
				_Delegate._DidReceiveConnectionRequestFromPeerHandlers += value;
			}
			remove
			{
				if (_Delegate != null)
					_Delegate._DidReceiveConnectionRequestFromPeerHandlers -= value;
			}
		}

		public event EventHandler<PeerDidChangeStateEventArgs> PeerDidChangeState
		{
			add
			{
				if (_Delegate == null)
					_Delegate = new _GKSessionDelegate();
				if (Delegate != _Delegate)
					Delegate = _Delegate;
				_Delegate._PeerDidChangeStateHandlers += value;
			}
			remove
			{
				if (_Delegate != null)
					_Delegate._PeerDidChangeStateHandlers -= value;
			}
		}

		/// <summary>
		/// These native entry points are resolved from the app binary itself through "__Internal".
		/// Instance calls take the object's uuid first, other objects cross as uuid strings, arrays
		/// as serialized strings, and enums as their int value.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern bool UP_GKSession_get_available(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_set_available(string objUuid, bool value);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_get_delegate(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_set_delegate(string objUuid, string value);
		[DllImport ("__Internal")]
		protected static extern double UP_GKSession_get_disconnectTimeout(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_set_disconnectTimeout(string objUuid, double value);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_get_displayName(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_get_peerID(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_get_sessionID(string objUuid);
		[DllImport ("__Internal")]
		protected static extern int UP_GKSession_get_sessionMode(string objUuid);
		/// <summary>
		/// The error is passed in as a uuid string like any other object argument, with an empty
		/// string for none.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern bool UP_GKSession_acceptConnectionFromPeer_error_(string objUuid, string peerID, string error);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_cancelConnectToPeer_(string objUuid, string peerID);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_connectToPeer_withTimeout_(string objUuid, string peerID, double timeout);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_denyConnectionFromPeer_(string objUuid, string peerID);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_disconnectFromAllPeers(string objUuid);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_disconnectPeerFromAllPeers_(string objUuid, string peerID);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_displayNameForPeer_(string objUuid, string peerID);
		/// <summary>
		/// This entry takes a class name instead of an object uuid, because it allocates a new
		/// native object and returns that object's uuid.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_alloc_initWithSessionID_displayName_sessionMode_(string className, string sessionID, string name, int mode);
		[DllImport ("__Internal")]
		protected static extern string UP_GKSession_peersWithConnectionState_(string objUuid, int state);
		[DllImport ("__Internal")]
		protected static extern bool UP_GKSession_sendData_toPeers_withDataMode_error_(string objUuid, string data, string peers, int mode, string error);
		[DllImport ("__Internal")]
		protected static extern bool UP_GKSession_sendDataToAllPeers_withDataMode_error_(string objUuid, string data, int mode, string error);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSession_setDataReceiveHandler_withContext_(string objUuid, string handler, string context);

		/// <summary>
		/// Passes only the helper to the base class and binds no uuid in this constructor.
		/// </summary>
		public GKSession(TELREVIK.iOS.Native.Internals._IosBaseClass._NewHelper helper) : base(helper) {}
		/// <summary>
		/// Constructor for internal use.
		/// </summary>
		public GKSession(TELREVIK.iOS.Native.Internals._IosBaseClass._NewHelper helper, string uuid) : base(helper)
		{
			// Binds this wrapper to an existing native object, identified by uuid, under the class
			// name GKSession.
			this._Init("GKSession", uuid);
		}

		static GKSession()
		{
			// Reading _GameKitInit._initialized makes that type's static initialization run before
			// GKSession is first used; the if has an empty body, so only the read matters.
			if (_GameKitInit._initialized) {}
		}

		public static bool InstancesRespondToSelector(string selectorName)
		{
			// Asks the native runtime whether GKSession instances respond to the named selector,
			// so no instance is needed.
			return NSObject.UP_NSObject_instancesRespondToSelector("GKSession", selectorName);
		}

		public static bool ClassExists
		{
			// Reports whether instances respond to init, which needs no instance.
			get { return InstancesRespondToSelector("init"); }
		}

		public GKSession() : base(TELREVIK.iOS.Native.Internals._IosBaseClass._newHelper)
		{
			// Allocates through the generic NSObject entry using the class name. A null or empty
			// uuid means no native object was created, and the wrapper is left unbound with _uuid
			// null.
			string uuid = UP_NSObject_alloc_init("GKSession");
			if (uuid != null && uuid.Length > 0) {
				this._Init("GKSession", uuid);
			}
			else
				_uuid = null;
		}

		public GKSession(string sessionID, string name, GKSessionMode mode) : base(TELREVIK.iOS.Native.Internals._IosBaseClass._newHelper)
		{
			// The mode crosses as its int value, and a failed allocation is handled the same way
			// as in the parameterless constructor.
			string uuid = UP_GKSession_alloc_initWithSessionID_displayName_sessionMode_("GKSession", sessionID, name, (int)mode);
			if (uuid != null && uuid.Length > 0) {
				this._Init("GKSession", uuid);
			}
			else
				_uuid = null;
		}

		#region Instance Properties

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/available
		///</summary>
		public virtual bool available
		{
			get {
				// Each read or write of this property, as with the others below, is a native round
				// trip; no value is cached on the managed side.
				return UP_GKSession_get_available(Uuid);
			}
			set {
				UP_GKSession_set_available(Uuid, value);
			}
		} //end available

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/delegate
		///</summary>
		public virtual GKSessionDelegate Delegate
		{
			get {
				// Maps the native delegate's uuid to a wrapper through _ObjectCache. The as cast
				// yields null if the cached object is not a GKSessionDelegate.
				string uuid = UP_GKSession_get_delegate(Uuid);
				return _ObjectCache._Create(typeof(GKSessionDelegate), uuid) as GKSessionDelegate;
			}
			set {
				// Assigning null sends an empty uuid, which is the null marker on the native side.
				UP_GKSession_set_delegate(Uuid, value == null ? "" : value.Uuid);
			}
		} //end Delegate

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/disconnectTimeout
		///</summary>
		public virtual double disconnectTimeout
		{
			get {
				return UP_GKSession_get_disconnectTimeout(Uuid);
			}
			set {
				UP_GKSession_set_disconnectTimeout(Uuid, value);
			}
		} //end disconnectTimeout

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/displayName
		///</summary>
		public virtual string displayName
		{
			get {
				return UP_GKSession_get_displayName(Uuid);
			}
		} //end displayName

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/peerID
		///</summary>
		public virtual string peerID
		{
			get {
				return UP_GKSession_get_peerID(Uuid);
			}
		} //end peerID

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/sessionID
		///</summary>
		public virtual string sessionID
		{
			get {
				return UP_GKSession_get_sessionID(Uuid);
			}
		} //end sessionID

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instp/GKSession/sessionMode
		///</summary>
		public virtual GKSessionMode sessionMode
		{
			get {
				// The cast checks no range, so an int that matches no member passes through as an
				// undefined GKSessionMode value.
				int _retVal = UP_GKSession_get_sessionMode(Uuid);
				return (GKSessionMode)_retVal;
			}
		} //end sessionMode
		#endregion

		#region Instance Methods

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/acceptConnectionFromPeer:error:
		///</summary>
		public virtual bool AcceptConnectionFromPeer(string peerID, TELREVIK.iOS.Native.Foundation.NSError error)
		{
			// The native BOOL comes back as the result. A null error is sent as an empty string.
			return UP_GKSession_acceptConnectionFromPeer_error_(Uuid, peerID, error == null ? "" : error.Uuid);
		} //end AcceptConnectionFromPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/cancelConnectToPeer:
		///</summary>
		public virtual void CancelConnectToPeer(string peerID)
		{
			UP_GKSession_cancelConnectToPeer_(Uuid, peerID);
		} //end CancelConnectToPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/connectToPeer:withTimeout:
		///</summary>
		public virtual void ConnectToPeer(string peerID, double timeout)
		{
			// The timeout is passed to the native side unchanged as a double.
			UP_GKSession_connectToPeer_withTimeout_(Uuid, peerID, timeout);
		} //end ConnectToPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/denyConnectionFromPeer:
		///</summary>
		public virtual void DenyConnectionFromPeer(string peerID)
		{
			UP_GKSession_denyConnectionFromPeer_(Uuid, peerID);
		} //end DenyConnectionFromPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/disconnectFromAllPeers
		///</summary>
		public virtual void DisconnectFromAllPeers()
		{
			UP_GKSession_disconnectFromAllPeers(Uuid);
		} //end DisconnectFromAllPeers

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/disconnectPeerFromAllPeers:
		///</summary>
		public virtual void DisconnectPeerFromAllPeers(string peerID)
		{
			UP_GKSession_disconnectPeerFromAllPeers_(Uuid, peerID);
		} //end DisconnectPeerFromAllPeers

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/displayNameForPeer:
		///</summary>
		public virtual string DisplayNameForPeer(string peerID)
		{
			return UP_GKSession_displayNameForPeer_(Uuid, peerID);
		} //end DisplayNameForPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/peersWithConnectionState:
		///</summary>
		public virtual object[] Peers(GKPeerConnectionState state)
		{
			// The native side returns the peer list as a single serialized string. _Deserialize
			// rebuilds it, and the as cast yields null if the result is not an object array.
			string _json_retVal = UP_GKSession_peersWithConnectionState_(Uuid, (int)state);
			return _Serializer._Deserialize(_json_retVal) as object[];
		} //end Peers

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/sendData:toPeers:withDataMode:error:
		///</summary>
		public virtual bool SendData(TELREVIK.iOS.Native.Foundation.NSData data, object[] peers, GKSendDataMode mode, TELREVIK.iOS.Native.Foundation.NSError error)
		{
			// The data and the error go as uuids, with an empty string for null. The peer array is
			// serialized with the same _Serializer that Peers uses to read.
			return UP_GKSession_sendData_toPeers_withDataMode_error_(Uuid, data == null ? "" : data.Uuid, _Serializer._Serialize(peers), (int)mode, error == null ? "" : error.Uuid);
		} //end SendData

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/sendDataToAllPeers:withDataMode:error:
		///</summary>
		public virtual bool SendDataToAllPeers(TELREVIK.iOS.Native.Foundation.NSData data, GKSendDataMode mode, TELREVIK.iOS.Native.Foundation.NSError error)
		{
			// This works like SendData, but no peer list is sent.
			return UP_GKSession_sendDataToAllPeers_withDataMode_error_(Uuid, data == null ? "" : data.Uuid, (int)mode, error == null ? "" : error.Uuid);
		} //end SendDataToAllPeers

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/instm/GKSession/setDataReceiveHandler:withContext:
		///</summary>
		public virtual void SetDataReceiveHandler(GKSessionDataDelegate handler, string context)
		{
			// The handler is sent by its uuid, and an empty string clears it. The context goes as
			// a plain string.
			UP_GKSession_setDataReceiveHandler_withContext_(Uuid, handler == null ? "" : handler.Uuid, context);
		} //end SetDataReceiveHandler
		#endregion
	} //end GKSession
}
#endregion
