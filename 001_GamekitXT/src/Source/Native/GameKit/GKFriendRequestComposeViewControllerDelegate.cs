/*
 * Abstract base for objects that the native friend-request compose view controller calls when it
 * finishes. DidFinish is abstract, so every concrete subclass has one, and _InitImplementedMethods
 * always registers it through _CallbackCache. When native code calls back, the static callback
 * turns the "viewController" argument into a GKFriendRequestComposeViewController wrapper and
 * invokes DidFinish.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	public abstract class GKFriendRequestComposeViewControllerDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Keeps the delegate whose cache key was sent to native code, which receives only that
		/// string.
		/// </summary>
		System.Action<GKFriendRequestComposeViewController> _friendRequestComposeViewControllerDidFinish__handler_ref;

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewControllerDelegate_set__friendRequestComposeViewControllerDidFinish__handler")]
		protected static extern void
		UP_GKFriendRequestComposeViewControllerDelegate_set__friendRequestComposeViewControllerDidFinish__handler (string objUuid, string value);

		public abstract void DidFinish (GKFriendRequestComposeViewController viewController);

		public GKFriendRequestComposeViewControllerDelegate () :
			base (_newHelper, "UP_GKFriendRequestComposeViewControllerDelegate")
		{
		}

		protected GKFriendRequestComposeViewControllerDelegate (_NewHelper helper, string className) :
			base (helper, className)
		{
		}

		static GKFriendRequestComposeViewControllerDelegate ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		protected override void _InitImplementedMethods ()
		{
			base._InitImplementedMethods ();

			// Unlike optional callbacks, there is no override check here, so registration always
			// happens.
			_friendRequestComposeViewControllerDidFinish__handler_ref = DidFinish;
			_friendRequestComposeViewControllerDidFinish__handler = _friendRequestComposeViewControllerDidFinish__handler_ref;
		}

		/// <summary>
		/// A null value sends an empty string; any other value sends the key returned by
		/// _CallbackCache._Add.
		/// </summary>
		System.Action<GKFriendRequestComposeViewController> _friendRequestComposeViewControllerDidFinish__handler {
			set {
				UP_GKFriendRequestComposeViewControllerDelegate_set__friendRequestComposeViewControllerDidFinish__handler (Uuid, value == null
				                                                                                                                 ? ""
				                                                                                                                 : _CallbackCache._Add (_set__friendRequestComposeViewControllerDidFinish__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// A missing "viewController" entry makes the Dictionary indexer throw
		/// KeyNotFoundException. Returns null because the handler has no result.
		/// </summary>
		static object _set__friendRequestComposeViewControllerDidFinish__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKFriendRequestComposeViewController> callback = _callbackGeneric as System.Action<GKFriendRequestComposeViewController>;
			GKFriendRequestComposeViewController viewController = _ObjectCache._Create (typeof(GKFriendRequestComposeViewController), args ["viewController"] as string) as GKFriendRequestComposeViewController;
			callback (viewController);
			return null;
		}
	}
}
