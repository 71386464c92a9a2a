/*
 * Abstract base for objects that the native Game Center view controller calls when it finishes.
 * _InitImplementedMethods always registers the abstract DidFinish through _CallbackCache. When
 * native code calls back, the static callback builds a GKGameCenterViewController wrapper from the
 * "gameCenterViewController" argument and invokes DidFinish.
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
	public abstract class GKGameCenterControllerDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Keeps the delegate whose cache key was sent to native code.
		/// </summary>
		System.Action<GKGameCenterViewController> _gameCenterViewControllerDidFinish__handler_ref;

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterControllerDelegate_set__gameCenterViewControllerDidFinish__handler")]
		protected static extern void
		UP_GKGameCenterControllerDelegate_set__gameCenterViewControllerDidFinish__handler (string objUuid, string value);

		public abstract void DidFinish (GKGameCenterViewController gameCenterViewController);

		public GKGameCenterControllerDelegate () :
			base (_newHelper, "UP_GKGameCenterControllerDelegate")
		{
		}

		protected GKGameCenterControllerDelegate (_NewHelper helper, string className) :
			base (helper, className)
		{
		}

		static GKGameCenterControllerDelegate ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		protected override void _InitImplementedMethods ()
		{
			base._InitImplementedMethods ();

			// Every concrete subclass implements DidFinish, so this registration is unconditional.
			_gameCenterViewControllerDidFinish__handler_ref = DidFinish;
			_gameCenterViewControllerDidFinish__handler = _gameCenterViewControllerDidFinish__handler_ref;
		}

		/// <summary>
		/// A null value sends an empty string; any other value sends the key returned by
		/// _CallbackCache._Add.
		/// </summary>
		System.Action<GKGameCenterViewController> _gameCenterViewControllerDidFinish__handler {
			set {
				UP_GKGameCenterControllerDelegate_set__gameCenterViewControllerDidFinish__handler (Uuid, value == null
				                                                                                   ? ""
				                                                                                   : _CallbackCache._Add (_set__gameCenterViewControllerDidFinish__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// A missing "gameCenterViewController" key throws KeyNotFoundException from the Dictionary
		/// indexer. Returns null because the handler has no result.
		/// </summary>
		static object _set__gameCenterViewControllerDidFinish__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKGameCenterViewController> callback = _callbackGeneric as System.Action<GKGameCenterViewController>;
			GKGameCenterViewController gameCenterViewController = _ObjectCache._Create (typeof(GKGameCenterViewController), args ["gameCenterViewController"] as string) as GKGameCenterViewController;
			callback (gameCenterViewController);
			return null;
		}
	}
}
