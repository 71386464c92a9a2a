/*
 * Wraps a native turn-based matchmaker view controller, identified by a Uuid string, so C# code
 * can read and set its properties through P/Invoke calls and subscribe to its four callbacks as
 * .NET events. Each event's add accessor lazily creates one private delegate object, installs it
 * as the native delegate, and appends the handler to that object's matching multicast field. The
 * overrides in the nested delegate class then raise those handlers with the view controller as
 * sender. The two public constructors allocate a native object and keep its Uuid, or leave it null
 * when the native side returns nothing.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	// C# wrapper for GKTurnBasedMatchmakerViewController
	public class GKTurnBasedMatchmakerViewController : TELREVIK.iOS.Native.UIKit.UINavigationController
	{
		public GKTurnBasedMatchmakerViewController(_IosBaseClass._NewHelper helper) : base(helper) { }

		public GKTurnBasedMatchmakerViewController(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("GKTurnBasedMatchmakerViewController", uuid); }

		/// <summary>
		/// One delegate object is shared by all four events. It is created on the first
		/// subscription and kept for this wrapper's lifetime, so handlers on different events all
		/// go through a single native delegate.
		/// </summary>
		private GKTurnBasedMatchmakerViewController._GKTurnBasedMatchmakerViewControllerDelegate _turnBasedMatchmakerDelegate;

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewController_get_showExistingMatches")]
		protected static extern bool UP_GKTurnBasedMatchmakerViewController_get_showExistingMatches(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewController_set_showExistingMatches")]
		protected static extern void UP_GKTurnBasedMatchmakerViewController_set_showExistingMatches(string objUuid, bool value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewController_get_turnBasedMatchmakerDelegate")]
		protected static extern string UP_GKTurnBasedMatchmakerViewController_get_turnBasedMatchmakerDelegate(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewController_set_turnBasedMatchmakerDelegate")]
		protected static extern void UP_GKTurnBasedMatchmakerViewController_set_turnBasedMatchmakerDelegate(string objUuid, string value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedMatchmakerViewController_alloc_initWithMatchRequest_")]
		protected static extern string UP_GKTurnBasedMatchmakerViewController_alloc_initWithMatchRequest_(string className, string request);

		/// <summary>
		/// Allocates a plain native instance by class name. A null or empty Uuid from native skips
		/// _Init entirely.
		/// </summary>
		public GKTurnBasedMatchmakerViewController() : base(_IosBaseClass._newHelper)
		{
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKTurnBasedMatchmakerViewController");
			if (uuid == null || uuid.Length <= 0)
			{
				_uuid = null;
			}
			else
			{
				_Init("GKTurnBasedMatchmakerViewController", uuid);
			}
		}

		public GKTurnBasedMatchmakerViewController(GKMatchRequest request) : base(_IosBaseClass._newHelper)
		{
			// A null request is sent as an empty string, so the native side gets no request Uuid
			// instead of this line throwing.
			string uuid = UP_GKTurnBasedMatchmakerViewController_alloc_initWithMatchRequest_("GKTurnBasedMatchmakerViewController", request == null ? "" : request.Uuid);
			if (uuid == null || uuid.Length <= 0)
			{
				_uuid = null;
			}
			else
			{
				_Init("GKTurnBasedMatchmakerViewController", uuid);
			}
		}

		/// <summary>
		/// Reading the static field makes the runtime run _GameKitInit's static initialization, if
		/// it has any, before this type is first used. The branch body does nothing; only the read
		/// matters.
		/// </summary>
		static GKTurnBasedMatchmakerViewController() { if (_GameKitInit._initialized) {} }
		public class DidFailEventArgs : EventArgs
		{
			public readonly TELREVIK.iOS.Native.Foundation.NSError error;

			public DidFailEventArgs(TELREVIK.iOS.Native.Foundation.NSError error)
			{
				this.error = error;
			}
		}

		public event EventHandler<DidFailEventArgs> DidFail {
			add {
				// The order matters here. The shared delegate must exist before it can be
				// installed, and installing it before adding the handler means native callbacks
				// already have a target.
				if(_turnBasedMatchmakerDelegate == null)
				{
					_turnBasedMatchmakerDelegate = new _GKTurnBasedMatchmakerViewControllerDelegate();
				}
				// The getter asks native for the current delegate on every call. If other code
				// assigned a different delegate through turnBasedMatchmakerDelegate, the next
				// subscription to any event puts the shared one back.
				if(turnBasedMatchmakerDelegate != _turnBasedMatchmakerDelegate)
				{
					turnBasedMatchmakerDelegate = _turnBasedMatchmakerDelegate;
				}
				_turnBasedMatchmakerDelegate._DidFailHandlers += value;
			}
			remove {
				// Removing a handler before any subscription does nothing. Removing the last
				// handler leaves the shared delegate installed natively; its override then finds
				// the field null and drops the callback.
				if(_turnBasedMatchmakerDelegate != null)
				{
					_turnBasedMatchmakerDelegate._DidFailHandlers -= value;
				}
			}
		}

		public class DidFindEventArgs : EventArgs
		{
			public readonly GKTurnBasedMatch match;

			public DidFindEventArgs(GKTurnBasedMatch match)
			{
				this.match = match;
			}
		}

		public event EventHandler<DidFindEventArgs> DidFind {
			add {
				if(_turnBasedMatchmakerDelegate == null)
				{
					_turnBasedMatchmakerDelegate = new _GKTurnBasedMatchmakerViewControllerDelegate();
				}
				if(turnBasedMatchmakerDelegate != _turnBasedMatchmakerDelegate)
				{
					turnBasedMatchmakerDelegate = _turnBasedMatchmakerDelegate;
				}
				_turnBasedMatchmakerDelegate._DidFindHandlers += value;
			}
			remove {
				if(_turnBasedMatchmakerDelegate != null)
				{
					_turnBasedMatchmakerDelegate._DidFindHandlers -= value;
				}
			}
		}

		public class PlayerQuitEventArgs : EventArgs
		{
			public readonly GKTurnBasedMatch match;

			public PlayerQuitEventArgs(GKTurnBasedMatch match)
			{
				this.match = match;
			}
		}

		public event EventHandler<PlayerQuitEventArgs> PlayerQuit {
			add {
				if(_turnBasedMatchmakerDelegate == null)
				{
					_turnBasedMatchmakerDelegate = new _GKTurnBasedMatchmakerViewControllerDelegate();
				}
				if(turnBasedMatchmakerDelegate != _turnBasedMatchmakerDelegate)
				{
					turnBasedMatchmakerDelegate = _turnBasedMatchmakerDelegate;
				}
				_turnBasedMatchmakerDelegate._PlayerQuitHandlers += value;
			}
			remove {
				if(_turnBasedMatchmakerDelegate != null)
				{
					_turnBasedMatchmakerDelegate._PlayerQuitHandlers -= value;
				}
			}
		}

		public event EventHandler<EventArgs> WasCancelled {
			add {
				if(_turnBasedMatchmakerDelegate == null)
				{
					_turnBasedMatchmakerDelegate = new _GKTurnBasedMatchmakerViewControllerDelegate();
				}
				if(turnBasedMatchmakerDelegate != _turnBasedMatchmakerDelegate)
				{
					turnBasedMatchmakerDelegate = _turnBasedMatchmakerDelegate;
				}
				_turnBasedMatchmakerDelegate._WasCancelledHandlers += value;
			}
			remove {
				if(_turnBasedMatchmakerDelegate != null)
				{
					_turnBasedMatchmakerDelegate._WasCancelledHandlers -= value;
				}
			}
		}

		/// <summary>
		/// Bridges the delegate callbacks to the events. Each override forwards to its multicast
		/// field, passing the view controller as sender and wrapping the extra argument in that
		/// event's args class.
		/// </summary>
		internal class _GKTurnBasedMatchmakerViewControllerDelegate : GKTurnBasedMatchmakerViewControllerDelegate
		{
			internal EventHandler<DidFailEventArgs> _DidFailHandlers;

			public _GKTurnBasedMatchmakerViewControllerDelegate() : base() {}

			public override void DidFail(GKTurnBasedMatchmakerViewController viewController, TELREVIK.iOS.Native.Foundation.NSError error)
			{
				// A null field means nobody is subscribed to DidFail, so the callback is ignored
				// instead of throwing.
				if(_DidFailHandlers != null)
				{
					_DidFailHandlers(viewController, new DidFailEventArgs(error));
				}
			}

			internal EventHandler<DidFindEventArgs> _DidFindHandlers;

			public override void DidFind(GKTurnBasedMatchmakerViewController viewController, GKTurnBasedMatch match)
			{
				if(_DidFindHandlers != null)
				{
					_DidFindHandlers(viewController, new DidFindEventArgs(match));
				}
			}

			internal EventHandler<PlayerQuitEventArgs> _PlayerQuitHandlers;

			public override void PlayerQuit(GKTurnBasedMatchmakerViewController viewController, GKTurnBasedMatch match)
			{
				if(_PlayerQuitHandlers != null)
				{
					_PlayerQuitHandlers(viewController, new PlayerQuitEventArgs(match));
				}
			}

			internal EventHandler<EventArgs> _WasCancelledHandlers;

			public override void WasCancelled(GKTurnBasedMatchmakerViewController viewController)
			{
				if(_WasCancelledHandlers != null)
				{
					// EventArgs.Empty is passed because cancellation carries no data besides the
					// sender.
					_WasCancelledHandlers(viewController, EventArgs.Empty);
				}
			}
		}

		public static bool InstancesRespondToSelector(string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector("GKTurnBasedMatchmakerViewController", selectorName);
		}

		/// <summary>
		/// True when native instances of the class respond to init, which the code takes to mean
		/// the class is available.
		/// </summary>
		public static bool ClassExists
		{
			get {
				return InstancesRespondToSelector("init");
			}
		}

		public virtual bool showExistingMatches {
			get {
				return UP_GKTurnBasedMatchmakerViewController_get_showExistingMatches(Uuid);
			}

			set {
				UP_GKTurnBasedMatchmakerViewController_set_showExistingMatches(Uuid, value);
			}
		}

		/// <summary>
		/// The getter maps the native delegate's Uuid back to a C# object through _ObjectCache. The
		/// setter sends an empty string for null. Setting it directly replaces the shared delegate
		/// natively, so the events stop firing until an add accessor reinstalls it.
		/// </summary>
		public virtual GKTurnBasedMatchmakerViewControllerDelegate turnBasedMatchmakerDelegate {
			get {
				string returnedUuid = UP_GKTurnBasedMatchmakerViewController_get_turnBasedMatchmakerDelegate(Uuid);
				return _ObjectCache._Create(typeof(GKTurnBasedMatchmakerViewControllerDelegate), returnedUuid) as GKTurnBasedMatchmakerViewControllerDelegate;
			}
			set {
				UP_GKTurnBasedMatchmakerViewController_set_turnBasedMatchmakerDelegate(Uuid, value == null ? "" : value.Uuid);
			}
		}
	}
}
