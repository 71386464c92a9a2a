/*
 * Wraps the native GameKit matchmaking view controller as a navigation-controller wrapper and
 * turns its delegate callbacks into .NET events. Properties and methods forward the receiver's
 * uuid to statically linked native entry points, and constructors create the native controller
 * bare, from an invite or from a match request. All five events share one private
 * _GKMatchmakerViewControllerDelegate instance, created when the first handler is added. Each add
 * also makes sure that instance is the controller's native delegate, so native callbacks reach its
 * overridden methods, which raise the stored multicast handlers with the view controller as
 * sender.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// Inherits the uuid binding and _Init behaviour from the UIKit navigation controller wrapper.
	/// </summary>
	public class GKMatchmakerViewController : UIKit.UINavigationController
	{
		/// <summary>
		/// As in the other wrappers, object-valued parameters and results are uuid strings, and
		/// bools and strings cross as-is.
		/// </summary>
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmakerViewController_get_defaultInvitationMessage(string objUuid);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_set_defaultInvitationMessage(string objUuid, string value);
		[DllImport ("__Internal")]protected static extern bool UP_GKMatchmakerViewController_get_hosted(string objUuid);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_set_hosted(string objUuid, bool value);
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmakerViewController_get_matchmakerDelegate(string objUuid);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_set_matchmakerDelegate(string objUuid, string value);
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmakerViewController_get_matchRequest(string objUuid);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_addPlayersToMatch_(string objUuid, string match);
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmakerViewController_alloc_initWithInvite_(string className, string invite);
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmakerViewController_alloc_initWithMatchRequest_(string className, string request);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_setHostedPlayer_connected_(string objUuid, string playerID, bool connected);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmakerViewController_setHostedPlayerReady_(string objUuid, string playerID);

		/// <summary>
		/// Unbound wrapper; _Init must be called before use.
		/// </summary>
		public GKMatchmakerViewController (_IosBaseClass._NewHelper helper) : base (helper) {}
		/// <summary>
		/// Binds the wrapper to an already existing native controller by uuid.
		/// </summary>
		public GKMatchmakerViewController (_IosBaseClass._NewHelper helper, string uuid) : base (helper) { _Init ("GKMatchmakerViewController", uuid); }
		/// <summary>
		/// A null or empty uuid from native allocation leaves the wrapper unbound instead of
		/// calling _Init.
		/// </summary>
		public GKMatchmakerViewController () : base (_IosBaseClass._newHelper) {
			var objUuid = UP_NSObject_alloc_init ("GKMatchmakerViewController");
			if (objUuid != null && objUuid.Length > 0) {
				_Init ("GKMatchmakerViewController", objUuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// A null invite is sent as "", and a failed native init leaves _uuid null.
		/// </summary>
		public GKMatchmakerViewController (GKInvite invite) : base (_IosBaseClass._newHelper) {
			var objUuid = UP_GKMatchmakerViewController_alloc_initWithInvite_ ("GKMatchmakerViewController", (invite == null ? "" : invite.Uuid));
			if (objUuid != null && objUuid.Length > 0) {
				_Init ("GKMatchmakerViewController", objUuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// A null request is sent as "", with the same unbound result if native init returns
		/// nothing.
		/// </summary>
		public GKMatchmakerViewController (GKMatchRequest request) : base (_IosBaseClass._newHelper) {
			var objUuid = UP_GKMatchmakerViewController_alloc_initWithMatchRequest_ ("GKMatchmakerViewController", (request == null ? "" : request.Uuid));
			if (objUuid != null && objUuid.Length > 0) {
				_Init ("GKMatchmakerViewController", objUuid);
			} else {
				_uuid = null;
			}
		}
		/// <summary>
		/// Reading the flag forces _GameKitInit's static initialization before this class is used;
		/// the empty body only keeps the read.
		/// </summary>
		static GKMatchmakerViewController() { if (_GameKitInit._initialized) {} }

		/// <summary>
		/// Holds all five events' handler lists; it is created on the first add and kept even after
		/// every handler is removed.
		/// </summary>
		GKMatchmakerViewController._GKMatchmakerViewControllerDelegate _matchmakerDelegate = null;
		/// <summary>
		/// Each event's add creates the shared delegate if needed, then compares it with the
		/// delegate read back from native code and reinstalls it if they differ. Adding any handler
		/// therefore replaces a delegate assigned directly through matchmakerDelegate.
		/// </summary>
		public event EventHandler<GKMatchmakerViewController.DidFailEventArgs> DidFail {
			add {
				if (_matchmakerDelegate == null) { _matchmakerDelegate = new GKMatchmakerViewController._GKMatchmakerViewControllerDelegate(); }
				if (matchmakerDelegate != _matchmakerDelegate) { matchmakerDelegate = _matchmakerDelegate; }
				_matchmakerDelegate._DidFailHandlers += value;
			}
			// Remove only detaches the handler; the shared delegate stays installed on the native
			// controller.
			remove {
				if (_matchmakerDelegate != null) { _matchmakerDelegate._DidFailHandlers -= value; }
			}
		}
		public event EventHandler<GKMatchmakerViewController.DidFindMatchEventArgs> DidFindMatch {
			add {
				if (_matchmakerDelegate == null) { _matchmakerDelegate = new GKMatchmakerViewController._GKMatchmakerViewControllerDelegate(); }
				if (matchmakerDelegate != _matchmakerDelegate) { matchmakerDelegate = _matchmakerDelegate; }
				_matchmakerDelegate._DidFindMatchHandlers += value;
			}
			remove {
				if (_matchmakerDelegate != null) { _matchmakerDelegate._DidFindMatchHandlers -= value; }
			}
		}
		public event EventHandler<GKMatchmakerViewController.DidFindPlayersEventArgs> DidFindPlayers {
			add {
				if (_matchmakerDelegate == null) { _matchmakerDelegate = new GKMatchmakerViewController._GKMatchmakerViewControllerDelegate(); }
				if (matchmakerDelegate != _matchmakerDelegate) { matchmakerDelegate = _matchmakerDelegate; }
				_matchmakerDelegate._DidFindPlayersHandlers += value;
			}
			remove {
				if (_matchmakerDelegate != null) { _matchmakerDelegate._DidFindPlayersHandlers -= value; }
			}
		}
		public event EventHandler<GKMatchmakerViewController.DidReceiveAcceptFromHostedPlayerEventArgs> DidReceiveAcceptFromHostedPlayer {
			add {
				if (_matchmakerDelegate == null) { _matchmakerDelegate = new GKMatchmakerViewController._GKMatchmakerViewControllerDelegate(); }
				if (matchmakerDelegate != _matchmakerDelegate) { matchmakerDelegate = _matchmakerDelegate; }
				_matchmakerDelegate._DidReceiveAcceptFromHostedPlayerHandlers += value;
			}
			remove {
				if (_matchmakerDelegate != null) { _matchmakerDelegate._DidReceiveAcceptFromHostedPlayerHandlers -= value; }
			}
		}
		public event EventHandler<EventArgs> WasCancelled {
			add {
				if (_matchmakerDelegate == null) { _matchmakerDelegate = new GKMatchmakerViewController._GKMatchmakerViewControllerDelegate(); }
				if (matchmakerDelegate != _matchmakerDelegate) { matchmakerDelegate = _matchmakerDelegate; }
				_matchmakerDelegate._WasCancelledHandlers += value;
			}
			remove {
				if (_matchmakerDelegate != null) { _matchmakerDelegate._WasCancelledHandlers -= value; }
			}
		}

		/// <summary>
		/// Carries the NSError from the native failure callback.
		/// </summary>
		public class DidFailEventArgs : EventArgs {
			public readonly NSError error;
			public DidFailEventArgs(NSError error) {
				this.error = error;
			}
		}

		/// <summary>
		/// Carries the match produced by the controller.
		/// </summary>
		public class DidFindMatchEventArgs : EventArgs {
			public readonly GKMatch match;
			public DidFindMatchEventArgs(GKMatch match) {
				this.match = match;
			}
		}

		/// <summary>
		/// Carries the player IDs reported in hosted mode, as an object array.
		/// </summary>
		public class DidFindPlayersEventArgs : EventArgs {
			public readonly object[] playerIDs;
			public DidFindPlayersEventArgs(object[] playerIDs) {
				this.playerIDs = playerIDs;
			}
		}

		/// <summary>
		/// Carries the ID of the hosted player who accepted.
		/// </summary>
		public class DidReceiveAcceptFromHostedPlayerEventArgs : EventArgs {
			public readonly string playerID;
			public DidReceiveAcceptFromHostedPlayerEventArgs(string playerID) {
				this.playerID = playerID;
			}
		}

		/// <summary>
		/// Delegate subclass whose overrides turn each native callback into a raise of the matching
		/// handler list; the list fields are written by the outer class's event accessors.
		/// </summary>
		internal class _GKMatchmakerViewControllerDelegate : GKMatchmakerViewControllerDelegate {
			internal EventHandler<GKMatchmakerViewController.DidFailEventArgs> _DidFailHandlers;
			internal EventHandler<GKMatchmakerViewController.DidFindMatchEventArgs> _DidFindMatchHandlers;
			internal EventHandler<GKMatchmakerViewController.DidFindPlayersEventArgs> _DidFindPlayersHandlers;
			internal EventHandler<GKMatchmakerViewController.DidReceiveAcceptFromHostedPlayerEventArgs> _DidReceiveAcceptFromHostedPlayerHandlers;
			internal EventHandler<EventArgs> _WasCancelledHandlers;

			/// <summary>
			/// The null check means a callback with no subscribers is simply dropped.
			/// </summary>
			public override void DidFail(TELREVIK.iOS.Native.GameKit.GKMatchmakerViewController viewController, NSError error) {
				if (_DidFailHandlers != null) {
					_DidFailHandlers(viewController, new GKMatchmakerViewController.DidFailEventArgs(error));
				}
			}
			public override void DidFindMatch(TELREVIK.iOS.Native.GameKit.GKMatchmakerViewController viewController, GKMatch match) {
				if (_DidFindMatchHandlers != null) {
					_DidFindMatchHandlers(viewController, new GKMatchmakerViewController.DidFindMatchEventArgs(match));
				}
			}
			/// <summary>
			/// The playerIDs array is passed to handlers as received, without a copy.
			/// </summary>
			public override void DidFindPlayers(TELREVIK.iOS.Native.GameKit.GKMatchmakerViewController viewController, object[] playerIDs) {
				if (_DidFindPlayersHandlers != null) {
					_DidFindPlayersHandlers(viewController, new GKMatchmakerViewController.DidFindPlayersEventArgs(playerIDs));
				}
			}
			public override void DidReceiveAcceptFromHostedPlayer(TELREVIK.iOS.Native.GameKit.GKMatchmakerViewController viewController, string playerID) {
				if (_DidReceiveAcceptFromHostedPlayerHandlers != null) {
					_DidReceiveAcceptFromHostedPlayerHandlers(viewController, new GKMatchmakerViewController.DidReceiveAcceptFromHostedPlayerEventArgs(playerID));
				}
			}
			/// <summary>
			/// Cancellation carries no data, so handlers get EventArgs.Empty.
			/// </summary>
			public override void WasCancelled(TELREVIK.iOS.Native.GameKit.GKMatchmakerViewController viewController) {
				if (_WasCancelledHandlers != null) {
					_WasCancelledHandlers(viewController, EventArgs.Empty);
				}
			}
		}

		public static bool InstancesRespondToSelector( string selectorName ) {
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKMatchmakerViewController", selectorName);
		}
		/// <summary>
		/// Probing for "init" reports whether the native class exists at runtime.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector ("init"); } }

		/// <summary>
		/// Each get reads from native code; nothing is cached on the managed side.
		/// </summary>
		public virtual string defaultInvitationMessage {
			get {
				return UP_GKMatchmakerViewController_get_defaultInvitationMessage(this.Uuid);
			}
			set {
				UP_GKMatchmakerViewController_set_defaultInvitationMessage(this.Uuid, value);
			}
		}
		/// <summary>
		/// Both accessors go to native code on every access.
		/// </summary>
		public virtual bool hosted {
			get {
				return UP_GKMatchmakerViewController_get_hosted(this.Uuid);
			}
			set {
				UP_GKMatchmakerViewController_set_hosted(this.Uuid, value);
			}
		}
		/// <summary>
		/// The getter rebuilds a wrapper from the native delegate's uuid through _ObjectCache, and
		/// the event accessors rely on it to detect whether the shared delegate is still installed.
		/// </summary>
		public virtual TELREVIK.iOS.Native.GameKit.GKMatchmakerViewControllerDelegate matchmakerDelegate {
			get {
				var uuid = UP_GKMatchmakerViewController_get_matchmakerDelegate(this.Uuid);
				return _ObjectCache._Create (typeof(GKMatchmakerViewControllerDelegate), uuid) as GKMatchmakerViewControllerDelegate;
			}
			set {
				// Assigning null sends "" and clears the native delegate, which also stops the
				// events until another handler is added.
				UP_GKMatchmakerViewController_set_matchmakerDelegate(this.Uuid, (value != null ? value.Uuid : ""));
			}
		}
		/// <summary>
		/// Read-only: the request can only be supplied through the request constructor.
		/// </summary>
		public virtual TELREVIK.iOS.Native.GameKit.GKMatchRequest matchRequest {
			get {
				var uuid = UP_GKMatchmakerViewController_get_matchRequest(this.Uuid);
				return _ObjectCache._Create (typeof(GKMatchRequest), uuid) as GKMatchRequest;
			}
		}
		/// <summary>
		/// A null match is sent as "".
		/// </summary>
		public virtual void AddPlayersToMatch(TELREVIK.iOS.Native.GameKit.GKMatch match) {
			UP_GKMatchmakerViewController_addPlayersToMatch_(this.Uuid, (match == null ? "" : match.Uuid));
		}
		/// <summary>
		/// Reports a hosted player's connection state to the controller; playerID is passed
		/// unchanged.
		/// </summary>
		public virtual void SetHostedPlayer(string playerID, bool connected) {
			UP_GKMatchmakerViewController_setHostedPlayer_connected_(this.Uuid, playerID, connected);
		}
		/// <summary>
		/// Marks the given hosted player as ready.
		/// </summary>
		public virtual void SetHostedPlayerReady(string playerID) {
			UP_GKMatchmakerViewController_setHostedPlayerReady_(this.Uuid, playerID);
		}
	}
}
