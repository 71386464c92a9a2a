/*
 * Managed base for the session delegate protocol, whose four callbacks are empty virtual methods
 * for a subclass to override. During initialization, _InitImplementedMethods finds which callbacks
 * are overridden, registers a native handler for each through _CallbackCache, and reports their
 * selector names as implemented optionals. Native calls then reach one static trampoline per
 * callback. The trampoline rebuilds wrappers from the uuids in an argument dictionary and invokes
 * the override.
 */
#region AUTO GENERATED CODE - DO NOT MODIFY!!
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	///<summary>
	///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html
	///</summary>
	public class GKSessionDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// The default constructor names the native class UP_GKSessionDelegate. The protected one
		/// lets a subclass supply another native class name.
		/// </summary>
		public GKSessionDelegate() : base(_IosBaseClass._newHelper, "UP_GKSessionDelegate") {}
		protected GKSessionDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {}
		static GKSessionDelegate()
		{
			if (_GameKitInit._initialized) {}
		}

		/// <summary>
		/// Each field holds the delegate bound to one override, which keeps it referenced by this
		/// instance. A field stays null for any callback that is not overridden.
		/// </summary>
		Action<GKSession, string, NSError> _session_connectionWithPeerFailed_withError__handler_ref;
		Action<GKSession, NSError> _session_didFailWithError__handler_ref;
		Action<GKSession, string> _session_didReceiveConnectionRequestFromPeer__handler_ref;
		Action<GKSession, string, GKPeerConnectionState> _session_peer_didChangeState__handler_ref;

		[DllImport ("__Internal")]
		protected static extern void UP_GKSessionDelegate_set__session_connectionWithPeerFailed_withError__handler(string objUuid, string value);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSessionDelegate_set__session_didFailWithError__handler(string objUuid, string value);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSessionDelegate_set__session_didReceiveConnectionRequestFromPeer__handler(string objUuid, string value);
		[DllImport ("__Internal")]
		protected static extern void UP_GKSessionDelegate_set__session_peer_didChangeState__handler(string objUuid, string value);

		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();
			// baseType is compared with the declaring type of each bound method to tell overridden
			// callbacks from the empty defaults.
			Type baseType = typeof(GKSessionDelegate);
			List<string> implementedOptionals = new List<string>();

			// Binding this.ConnectionWithPeerFailed picks the most derived override by virtual
			// dispatch. Method.DeclaringType is therefore GKSessionDelegate only when no subclass
			// overrides it. For GKSession's _GKSessionDelegate it is that subclass, so all four
			// branches run.
			if (new Action<GKSession, string, NSError>(this.ConnectionWithPeerFailed).Method.DeclaringType != baseType) {
				_session_connectionWithPeerFailed_withError__handler_ref = this.ConnectionWithPeerFailed;
				this._session_connectionWithPeerFailed_withError__handler = _session_connectionWithPeerFailed_withError__handler_ref;
				// The selector names collected here are what UP_ProtocolBase_add_optionals
				// receives.
				implementedOptionals.Add("session:connectionWithPeerFailed:withError:");
			}
			if (new Action<GKSession, NSError>(this.DidFail).Method.DeclaringType != baseType) {
				_session_didFailWithError__handler_ref = this.DidFail;
				this._session_didFailWithError__handler = _session_didFailWithError__handler_ref;
				implementedOptionals.Add("session:didFailWithError:");
			}
			if (new Action<GKSession, string>(this.DidReceiveConnectionRequestFromPeer).Method.DeclaringType != baseType) {
				_session_didReceiveConnectionRequestFromPeer__handler_ref = this.DidReceiveConnectionRequestFromPeer;
				this._session_didReceiveConnectionRequestFromPeer__handler = _session_didReceiveConnectionRequestFromPeer__handler_ref;
				implementedOptionals.Add("session:didReceiveConnectionRequestFromPeer:");
			}
			if (new Action<GKSession, string, GKPeerConnectionState>(this.PeerDidChangeState).Method.DeclaringType != baseType) {
				_session_peer_didChangeState__handler_ref = this.PeerDidChangeState;
				this._session_peer_didChangeState__handler = _session_peer_didChangeState__handler_ref;
				implementedOptionals.Add("session:peer:didChangeState:");
			}

			// Skipped when no callback is overridden, so a plain GKSessionDelegate reports no
			// optionals. Otherwise the whole list goes to the native side as one serialized
			// string.
			if (implementedOptionals.Count > 0) {
				_IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(implementedOptionals));
			}
		}

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/intfm/GKSessionDelegate
		///</summary>
		public virtual void ConnectionWithPeerFailed(GKSession session, string peerID, NSError error)
		{
		} //end ConnectionWithPeerFailed

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/intfm/GKSessionDelegate
		///</summary>
		public virtual void DidFail(GKSession session, NSError error)
		{
		} //end DidFail

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/intfm/GKSessionDelegate
		///</summary>
		public virtual void DidReceiveConnectionRequestFromPeer(GKSession session, string peerID)
		{
		} //end DidReceiveConnectionRequestFromPeer

		///<summary>
		///Apple Documentation: https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKSession_Ref/index.html#//apple_ref/occ/intfm/GKSessionDelegate
		///</summary>
		public virtual void PeerDidChangeState(GKSession session, string peerID, GKPeerConnectionState state)
		{
		} //end PeerDidChangeState

		Action<GKSession, string, NSError> _session_connectionWithPeerFailed_withError__handler
		{
			set {
				// A null value sends an empty key. Otherwise _CallbackCache stores the trampoline,
				// the delegate and this owner, and the native side calls back with the key it
				// returns.
				UP_GKSessionDelegate_set__session_connectionWithPeerFailed_withError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__session_connectionWithPeerFailed_withError__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// This trampoline casts the stored delegate back to its Action type. It turns the session
		/// and error uuids into wrappers through _ObjectCache and reads peerID directly from args.
		/// A missing key makes the indexer throw KeyNotFoundException.
		/// </summary>
		static object _set__session_connectionWithPeerFailed_withError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Action<GKSession, string, NSError> callback = _callbackGeneric as Action<GKSession, string, NSError>;
			GKSession session = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.GameKit.GKSession), args["session"] as string) as TELREVIK.iOS.Native.GameKit.GKSession;
			string peerID = args["peerID"] as string;
			NSError error = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSError), args["error"] as string) as TELREVIK.iOS.Native.Foundation.NSError;
			callback(session, peerID, error);
			// Returns null because the callback has no result.
			return null;
		}

		Action<GKSession, NSError> _session_didFailWithError__handler
		{
			set {
				UP_GKSessionDelegate_set__session_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__session_didFailWithError__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same steps as the connection-failed trampoline, without a peerID.
		/// </summary>
		static object _set__session_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Action<GKSession, NSError> callback = _callbackGeneric as Action<GKSession, NSError>;
			GKSession session = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.GameKit.GKSession), args["session"] as string) as TELREVIK.iOS.Native.GameKit.GKSession;
			NSError error = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSError), args["error"] as string) as TELREVIK.iOS.Native.Foundation.NSError;
			callback(session, error);
			return null;
		}

		Action<GKSession, string> _session_didReceiveConnectionRequestFromPeer__handler
		{
			set {
				UP_GKSessionDelegate_set__session_didReceiveConnectionRequestFromPeer__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__session_didReceiveConnectionRequestFromPeer__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same steps, and only the session needs rebuilding through _ObjectCache.
		/// </summary>
		static object _set__session_didReceiveConnectionRequestFromPeer__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Action<GKSession, string> callback = _callbackGeneric as Action<GKSession, string>;
			GKSession session = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.GameKit.GKSession), args["session"] as string) as TELREVIK.iOS.Native.GameKit.GKSession;
			string peerID = args["peerID"] as string;
			callback(session, peerID);
			return null;
		}

		Action<GKSession, string, GKPeerConnectionState> _session_peer_didChangeState__handler
		{
			set {
				UP_GKSessionDelegate_set__session_peer_didChangeState__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__session_peer_didChangeState__handler_value_callback, value, this));
			}
		}

		static object _set__session_peer_didChangeState__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Action<GKSession, string, GKPeerConnectionState> callback = _callbackGeneric as Action<GKSession, string, GKPeerConnectionState>;
			GKSession session = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.GameKit.GKSession), args["session"] as string) as TELREVIK.iOS.Native.GameKit.GKSession;
			string peerID = args["peerID"] as string;
			// The state arrives boxed. Enum.ToObject accepts any boxed integral type, so a boxed
			// long 2 becomes the GKPeerConnectionState whose value is 2. A null or non-integral
			// value throws instead.
			GKPeerConnectionState state = (GKPeerConnectionState)Enum.ToObject(typeof(GKPeerConnectionState), args["state"]);
			callback(session, peerID, state);
			return null;
		}
	} //end GKSessionDelegate
}
#endregion
