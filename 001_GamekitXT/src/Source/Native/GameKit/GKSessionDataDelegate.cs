/*
 * Abstract receiver for session data. A subclass implements Receive. During initialization that
 * method is stored in _CallbackCache, and the key it returns is handed to the native delegate
 * object. When data arrives, the native side calls a static trampoline with a dictionary of uuids
 * and strings. The trampoline turns these back into wrappers and then runs Receive.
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
	public abstract class GKSessionDataDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// The default constructor names the native class UP_GKSessionDataDelegate, while the
		/// protected one lets a subclass name another class.
		/// </summary>
		public GKSessionDataDelegate() : base(_IosBaseClass._newHelper, "UP_GKSessionDataDelegate") {}
		protected GKSessionDataDelegate(_IosBaseClass._NewHelper helper, string className) : base(helper, className) {}
		static GKSessionDataDelegate()
		{
			if (_GameKitInit._initialized) {}
		}

		/// <summary>
		/// Holds the delegate built from Receive, so it stays referenced by this instance.
		/// </summary>
		Action<NSData, string, GKSession, string> _receiveData_fromPeer_inSession_context__handler_ref;

		[DllImport ("__Internal")]
		protected static extern void UP_GKSessionDataDelegate_set__receiveData_fromPeer_inSession_context__handler(string objUuid, string value);

		protected override void _InitImplementedMethods()
		{
			base._InitImplementedMethods();

			// Receive is abstract, so every instance registers it here with no override check,
			// unlike GKSessionDelegate.
			_receiveData_fromPeer_inSession_context__handler_ref = this.Receive;
			this._receiveData_fromPeer_inSession_context__handler = _receiveData_fromPeer_inSession_context__handler_ref;
		}

		Action<NSData, string, GKSession, string> _receiveData_fromPeer_inSession_context__handler
		{
			set {
				// A null value sends an empty key. Otherwise _CallbackCache stores the trampoline,
				// the delegate and this owner, and returns the key that the native side calls back
				// with.
				UP_GKSessionDataDelegate_set__receiveData_fromPeer_inSession_context__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__receiveData_fromPeer_inSession_context__handler_value_callback, value, this));
			}
		}

		static object _set__receiveData_fromPeer_inSession_context__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			Action<NSData, string, GKSession, string> callback = _callbackGeneric as Action<NSData, string, GKSession, string>;
			// In args, data and session are uuids and peer and context are plain strings. A
			// missing key makes the indexer throw KeyNotFoundException.
			NSData data = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSData), args["data"] as string) as TELREVIK.iOS.Native.Foundation.NSData;
			string peer = args["peer"] as string;
			GKSession session = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.GameKit.GKSession), args["session"] as string) as TELREVIK.iOS.Native.GameKit.GKSession;
			string context = args["context"] as string;
			callback(data, peer, session, context);
			return null;
		}

		public abstract void Receive(NSData data, string peer, GKSession session, string context);
	} //end GKSessionDataDelegate
}
#endregion
