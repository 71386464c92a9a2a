/*
 * Base class for objects that receive the matchmaker view controller's four native callbacks and
 * turn them into calls on abstract C# methods. In _InitImplementedMethods each abstract method is
 * wrapped in an Action, kept in a private field, and assigned to a write-only property. That
 * property's setter registers the Action with _CallbackCache, together with a static adapter and
 * this object, then hands the returned key string to a native setter. Each adapter takes the
 * registered Action and a dictionary of arguments keyed by name, rebuilds C# wrappers from the
 * Uuid strings in it, and calls the Action. Subclasses only implement the four methods.
 */
using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	// Delegate base class for GKTurnBasedMatchmakerViewControllerDelegate
	public abstract class GKTurnBasedMatchmakerViewControllerDelegate : _IosBaseDelegate
	{
/// <summary>
/// Each import takes this delegate's Uuid and either a callback key string or, when the handler is
/// null, an empty string.
/// </summary>
[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFailWithError__handler")]
		protected static extern void UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFailWithError__handler(string objUuid, string value);
[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFindMatch__handler")]
		protected static extern void UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFindMatch__handler(string objUuid, string value);
[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_playerQuitForMatch__handler")]
		protected static extern void UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_playerQuitForMatch__handler(string objUuid, string value);
[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewControllerWasCancelled__handler")]
		protected static extern void UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewControllerWasCancelled__handler(string objUuid, string value);
		/// <summary>
		/// Subclasses must implement all four methods, because _InitImplementedMethods wraps every
		/// one of them and registers it natively.
		/// </summary>
		public abstract void DidFail(GKTurnBasedMatchmakerViewController viewController, TELREVIK.iOS.Native.Foundation.NSError error);
		public abstract void DidFind(GKTurnBasedMatchmakerViewController viewController, GKTurnBasedMatch match);
		public abstract void PlayerQuit(GKTurnBasedMatchmakerViewController viewController, GKTurnBasedMatch match);
		public abstract void WasCancelled(GKTurnBasedMatchmakerViewController viewController);

		/// <summary>
		/// Passes the bridging class name to the base. The protected overload below lets derived
		/// wrappers supply their own helper and class name.
		/// </summary>
		public GKTurnBasedMatchmakerViewControllerDelegate() : base(_newHelper, "UP_GKTurnBasedMatchmakerViewControllerDelegate") { }

		protected GKTurnBasedMatchmakerViewControllerDelegate(_NewHelper helper, string className) : base(helper, className) { }

		static GKTurnBasedMatchmakerViewControllerDelegate() { if (_GameKitInit._initialized) {} }

		/// <summary>
		/// These four fields hold the Actions that were registered, so this object keeps a
		/// reference to each one for as long as it lives.
		/// </summary>
		private Action<GKTurnBasedMatchmakerViewController, TELREVIK.iOS.Native.Foundation.NSError> _turnBasedMatchmakerViewController_didFailWithError__handler_ref;
		private Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch> _turnBasedMatchmakerViewController_didFindMatch__handler_ref;
		private Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch> _turnBasedMatchmakerViewController_playerQuitForMatch__handler_ref;
		private Action<GKTurnBasedMatchmakerViewController> _turnBasedMatchmakerViewControllerWasCancelled__handler_ref;
		protected override void _InitImplementedMethods()
		{
			// The base setup runs first. The four handlers are then registered in order: failure,
			// found, quit, cancelled.
			base._InitImplementedMethods();
			_turnBasedMatchmakerViewController_didFailWithError__handler_ref = new Action<GKTurnBasedMatchmakerViewController, TELREVIK.iOS.Native.Foundation.NSError>(DidFail);
			// Assigning to the write-only property is what registers the callback natively.
			// Storing the Action in the _ref field alone would not.
			_turnBasedMatchmakerViewController_didFailWithError__handler = _turnBasedMatchmakerViewController_didFailWithError__handler_ref;
			_turnBasedMatchmakerViewController_didFindMatch__handler_ref = new Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch>(DidFind);
			_turnBasedMatchmakerViewController_didFindMatch__handler = _turnBasedMatchmakerViewController_didFindMatch__handler_ref;
			_turnBasedMatchmakerViewController_playerQuitForMatch__handler_ref = new Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch>(PlayerQuit);
			_turnBasedMatchmakerViewController_playerQuitForMatch__handler = _turnBasedMatchmakerViewController_playerQuitForMatch__handler_ref;
			_turnBasedMatchmakerViewControllerWasCancelled__handler_ref = new Action<GKTurnBasedMatchmakerViewController>(WasCancelled);
			_turnBasedMatchmakerViewControllerWasCancelled__handler = _turnBasedMatchmakerViewControllerWasCancelled__handler_ref;
		}

		private Action<GKTurnBasedMatchmakerViewController, TELREVIK.iOS.Native.Foundation.NSError> _turnBasedMatchmakerViewController_didFailWithError__handler {
			set {
				// A null value sends an empty string. Otherwise _CallbackCache._Add stores the
				// static adapter with the Action and this object, and native receives the string
				// it returns.
				UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFailWithError__handler(Uuid, value == null ? "" : _CallbackCache._Add(new _CallbackCache.HelperDelegate(_set__turnBasedMatchmakerViewController_didFailWithError__handler_value_callback), value, this));
			}
		}
		/// <summary>
		/// Called with the registered Action. It reads the "viewController" and "error" entries,
		/// turns each Uuid string into a wrapper through _ObjectCache, and calls the Action. It
		/// returns null because the native callback has no result.
		/// </summary>
		private static object _set__turnBasedMatchmakerViewController_didFailWithError__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			// The as cast yields null if a delegate of another type was registered, and calling it
			// would then throw NullReferenceException.
			var _callback = _callbackGeneric as Action<GKTurnBasedMatchmakerViewController, TELREVIK.iOS.Native.Foundation.NSError>;
			// The dictionary indexer throws KeyNotFoundException if the key is missing. The as
			// string cast turns a non-string value into null before it reaches _ObjectCache.
			GKTurnBasedMatchmakerViewController viewController = _ObjectCache._Create(typeof(GKTurnBasedMatchmakerViewController), args["viewController"] as string) as GKTurnBasedMatchmakerViewController;
			TELREVIK.iOS.Native.Foundation.NSError error = _ObjectCache._Create(typeof(TELREVIK.iOS.Native.Foundation.NSError), args["error"] as string) as TELREVIK.iOS.Native.Foundation.NSError;
			_callback(viewController, error);
			return null;
		}

		private Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch> _turnBasedMatchmakerViewController_didFindMatch__handler {
			set {
				UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_didFindMatch__handler(Uuid, value == null ? "" : _CallbackCache._Add(new _CallbackCache.HelperDelegate(_set__turnBasedMatchmakerViewController_didFindMatch__handler_value_callback), value, this));
			}
		}
		/// <summary>
		/// Same pattern as the failure adapter, except that the "match" entry is turned into a
		/// GKTurnBasedMatch wrapper.
		/// </summary>
		private static object _set__turnBasedMatchmakerViewController_didFindMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch>;
			GKTurnBasedMatchmakerViewController viewController = _ObjectCache._Create(typeof(GKTurnBasedMatchmakerViewController), args["viewController"] as string) as GKTurnBasedMatchmakerViewController;
			GKTurnBasedMatch match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
			_callback(viewController, match);
			return null;
		}

		private Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch> _turnBasedMatchmakerViewController_playerQuitForMatch__handler {
			set {
				UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewController_playerQuitForMatch__handler(Uuid, value == null ? "" : _CallbackCache._Add(new _CallbackCache.HelperDelegate(_set__turnBasedMatchmakerViewController_playerQuitForMatch__handler_value_callback), value, this));
			}
		}
		/// <summary>
		/// Its body matches the didFindMatch adapter. It differs only in the native setter it is
		/// registered through, so the quit callback reaches PlayerQuit.
		/// </summary>
		private static object _set__turnBasedMatchmakerViewController_playerQuitForMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<GKTurnBasedMatchmakerViewController, GKTurnBasedMatch>;
			GKTurnBasedMatchmakerViewController viewController = _ObjectCache._Create(typeof(GKTurnBasedMatchmakerViewController), args["viewController"] as string) as GKTurnBasedMatchmakerViewController;
			GKTurnBasedMatch match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
			_callback(viewController, match);
			return null;
		}

		private Action<GKTurnBasedMatchmakerViewController> _turnBasedMatchmakerViewControllerWasCancelled__handler {
			set {
				UP_GKTurnBasedMatchmakerViewControllerDelegate_set__turnBasedMatchmakerViewControllerWasCancelled__handler(Uuid, value == null ? "" : _CallbackCache._Add(new _CallbackCache.HelperDelegate(_set__turnBasedMatchmakerViewControllerWasCancelled__handler_value_callback), value, this));
			}
		}
		/// <summary>
		/// Only the "viewController" entry is read, since cancellation passes no other argument.
		/// </summary>
		private static object _set__turnBasedMatchmakerViewControllerWasCancelled__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<GKTurnBasedMatchmakerViewController>;
			GKTurnBasedMatchmakerViewController viewController = _ObjectCache._Create(typeof(GKTurnBasedMatchmakerViewController), args["viewController"] as string) as GKTurnBasedMatchmakerViewController;
			_callback(viewController);
			return null;
		}
	}
}
