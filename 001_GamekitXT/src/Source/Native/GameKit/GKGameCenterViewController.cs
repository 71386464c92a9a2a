/*
 * Wraps a native Game Center view controller by its Uuid string. It exposes the leaderboard
 * category, the time scope, the view state and the delegate as properties, and each get or set is
 * a call into native code. The DidFinish event installs one lazily created internal delegate as
 * gameCenterDelegate. When native code calls that delegate, it raises all attached handlers with
 * the controller as sender.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKGameCenterViewController : UINavigationController
	{
		/// <summary>
		/// Null until the first DidFinish subscription, then reused by every later subscription on
		/// this wrapper.
		/// </summary>
		GKGameCenterViewController._GKGameCenterControllerDelegate _gameCenterDelegate;

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_get_gameCenterDelegate")]
		protected static extern string
		UP_GKGameCenterViewController_get_gameCenterDelegate (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_set_gameCenterDelegate")]
		protected static extern void
		UP_GKGameCenterViewController_set_gameCenterDelegate (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_get_leaderboardCategory")]
		protected static extern string
		UP_GKGameCenterViewController_get_leaderboardCategory (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_set_leaderboardCategory")]
		protected static extern void
		UP_GKGameCenterViewController_set_leaderboardCategory (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_get_leaderboardTimeScope")]
		protected static extern int
		UP_GKGameCenterViewController_get_leaderboardTimeScope (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_set_leaderboardTimeScope")]
		protected static extern void
		UP_GKGameCenterViewController_set_leaderboardTimeScope (string objUuid, int value);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_get_viewState")]
		protected static extern int
		UP_GKGameCenterViewController_get_viewState (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKGameCenterViewController_set_viewState")]
		protected static extern void
		UP_GKGameCenterViewController_set_viewState (string objUuid, int value);

		/// <summary>
		/// Does not call _Init, so this constructor gives the wrapper no native identity.
		/// </summary>
		public GKGameCenterViewController (_NewHelper helper) :
			base (helper)
		{
		}

		public GKGameCenterViewController (_NewHelper helper, string uuid) :
			base (helper)
		{
			_Init ("GKGameCenterViewController", uuid);
		}

		/// <summary>
		/// A null or empty identifier from native allocation leaves _uuid null instead of
		/// initialising the wrapper.
		/// </summary>
		public GKGameCenterViewController () :
			base (_newHelper)
		{
			string uuid = UP_NSObject_alloc_init ("GKGameCenterViewController");
			if (uuid != null && uuid.Length > 0)
			{
				_Init ("GKGameCenterViewController", uuid);
			}
			else
			{
				this._uuid = null;
			}
		}

		static GKGameCenterViewController ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		/// <summary>
		/// A subscription installs the internal delegate only when the getter reports a different
		/// one, so a delegate assigned elsewhere is replaced. Unsubscribing only detaches the
		/// handler, and the internal delegate stays installed.
		/// </summary>
		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_gameCenterDelegate == null)
				{
					_gameCenterDelegate = new _GKGameCenterControllerDelegate ();
				}

				if (gameCenterDelegate != _gameCenterDelegate)
				{
					gameCenterDelegate = _gameCenterDelegate;
				}

				_gameCenterDelegate._DidFinishHandlers += value;
			}
			remove {
				if (_gameCenterDelegate != null)
				{
					_gameCenterDelegate._DidFinishHandlers -= value;
				}
			}
		}

		public static bool InstancesRespondToSelector (string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector ("GKGameCenterViewController", selectorName);
		}

		/// <summary>
		/// Treats instances responding to "init" as the test that the class is available at
		/// runtime.
		/// </summary>
		public static bool ClassExists {
			get { return InstancesRespondToSelector ("init"); }
		}

		/// <summary>
		/// The getter wraps whatever identifier native code reports through _ObjectCache. The
		/// setter sends an empty string for null.
		/// </summary>
		public virtual GKGameCenterControllerDelegate gameCenterDelegate {
			get {
				string cache_uuid = UP_GKGameCenterViewController_get_gameCenterDelegate (Uuid);
				return _ObjectCache._Create (typeof(GKGameCenterControllerDelegate), cache_uuid) as GKGameCenterControllerDelegate;
			}
			set {
				UP_GKGameCenterViewController_set_gameCenterDelegate (Uuid, value == null ? "" : value.Uuid);
			}
		}

		/// <summary>
		/// The string goes to and from native code unchanged.
		/// </summary>
		public virtual string leaderboardCategory {
			get {
				return UP_GKGameCenterViewController_get_leaderboardCategory (Uuid);
			}
			set {
				UP_GKGameCenterViewController_set_leaderboardCategory (Uuid, value);
			}
		}

		/// <summary>
		/// A C# cast from int to an enum does not check the range, so a native value with no
		/// matching member comes back as an unnamed GKLeaderboardTimeScope value. The setter sends
		/// the underlying int. viewState works the same way.
		/// </summary>
		public virtual GKLeaderboardTimeScope leaderboardTimeScope {
			get {
				int result = UP_GKGameCenterViewController_get_leaderboardTimeScope (Uuid);
				return (GKLeaderboardTimeScope)result;
			}
			set {
				UP_GKGameCenterViewController_set_leaderboardTimeScope (Uuid, (int)value);
			}
		}

		public virtual GKGameCenterViewControllerState viewState {
			get {
				int result = UP_GKGameCenterViewController_get_viewState (Uuid);
				return (GKGameCenterViewControllerState)result;
			}
			set {
				UP_GKGameCenterViewController_set_viewState (Uuid, (int)value);
			}
		}

		/// <summary>
		/// Concrete delegate that turns the native DidFinish callback into the .NET event. With no
		/// handlers attached, the call is ignored.
		/// </summary>
		internal class _GKGameCenterControllerDelegate : GKGameCenterControllerDelegate
		{
			internal EventHandler<EventArgs> _DidFinishHandlers;

			public _GKGameCenterControllerDelegate () :
				base ()
			{
			}

			public override void DidFinish (GKGameCenterViewController gameCenterViewController)
			{
				if (_DidFinishHandlers != null)
				{
					_DidFinishHandlers (gameCenterViewController, EventArgs.Empty);
				}
			}
		}
	}
}
