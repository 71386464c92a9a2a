/*
 * Wraps a native friend-request compose view controller, addressed by its Uuid string, and
 * forwards the recipient lists, the message and the recipient limit to native functions. The
 * DidFinish event rests on one lazily created internal delegate, which the controller installs as
 * its own composeViewDelegate. When the native side calls that delegate's DidFinish, it raises
 * every attached handler with the controller as sender.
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
	public class GKFriendRequestComposeViewController : UINavigationController
	{
		/// <summary>
		/// Null until the first DidFinish subscription, then reused for every later subscription on
		/// this wrapper.
		/// </summary>
		GKFriendRequestComposeViewController._GKFriendRequestComposeViewControllerDelegate _composeViewDelegate;

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_maxNumberOfRecipients")]
		protected static extern uint
		UP_GKFriendRequestComposeViewController_maxNumberOfRecipients ();

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_get_composeViewDelegate")]
		protected static extern string
		UP_GKFriendRequestComposeViewController_get_composeViewDelegate (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_set_composeViewDelegate")]
		protected static extern void
		UP_GKFriendRequestComposeViewController_set_composeViewDelegate (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_addRecipientsWithEmailAddresses_")]
		protected static extern void
		UP_GKFriendRequestComposeViewController_addRecipientsWithEmailAddresses_ (string objUuid, string emailAddresses);

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_addRecipientsWithPlayerIDs_")]
		protected static extern void
		UP_GKFriendRequestComposeViewController_addRecipientsWithPlayerIDs_ (string objUuid, string playerIDs);

		[DllImport("__Internal", EntryPoint = "UP_GKFriendRequestComposeViewController_setMessage_")]
		protected static extern void
		UP_GKFriendRequestComposeViewController_setMessage_ (string objUuid, string message);

		/// <summary>
		/// Does not call _Init, so this constructor gives the wrapper no native identity.
		/// </summary>
		public GKFriendRequestComposeViewController (_NewHelper helper) :
			base (helper)
		{
		}

		public GKFriendRequestComposeViewController (_NewHelper helper, string uuid) :
			base (helper)
		{
			_Init ("GKFriendRequestComposeViewController", uuid);
		}

		/// <summary>
		/// Asks native code to allocate and initialise a new instance. A null or empty identifier
		/// means that failed, and _uuid is then set to null instead of calling _Init.
		/// </summary>
		public GKFriendRequestComposeViewController () :
			base (_newHelper)
		{
			string uuid = UP_NSObject_alloc_init ("GKFriendRequestComposeViewController");
			if (uuid != null && uuid.Length > 0)
			{
				_Init ("GKFriendRequestComposeViewController", uuid);
			}
			else
			{
				this._uuid = null;
			}
		}

		static GKFriendRequestComposeViewController ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		/// <summary>
		/// A subscription installs the internal delegate only when the getter reports a different
		/// one, so a delegate set through composeViewDelegate elsewhere gets replaced.
		/// Unsubscribing only detaches the handler and leaves the internal delegate installed.
		/// Removing a handler before any subscription does nothing.
		/// </summary>
		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_composeViewDelegate == null)
				{
					_composeViewDelegate = new _GKFriendRequestComposeViewControllerDelegate ();
				}

				if (composeViewDelegate != _composeViewDelegate)
				{
					composeViewDelegate = _composeViewDelegate;
				}

				_composeViewDelegate._DidFinishHandlers += value;
			}
			remove {
				if (_composeViewDelegate != null)
				{
					_composeViewDelegate._DidFinishHandlers -= value;
				}
			}
		}

		public static bool InstancesRespondToSelector (string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector ("GKFriendRequestComposeViewController", selectorName);
		}

		/// <summary>
		/// Treats instances responding to "init" as the test that the class is available at
		/// runtime.
		/// </summary>
		public static bool ClassExists {
			get { return InstancesRespondToSelector ("init"); }
		}

		public static uint MaxNumberOfRecipients ()
		{
			return UP_GKFriendRequestComposeViewController_maxNumberOfRecipients ();
		}

		/// <summary>
		/// The getter returns whatever wrapper _ObjectCache gives for the identifier reported by
		/// native code. The setter sends an empty string for null.
		/// </summary>
		public virtual GKFriendRequestComposeViewControllerDelegate composeViewDelegate {
			get {
				string cache_uuid = UP_GKFriendRequestComposeViewController_get_composeViewDelegate (Uuid);
				return _ObjectCache._Create (typeof(GKFriendRequestComposeViewControllerDelegate), cache_uuid) as GKFriendRequestComposeViewControllerDelegate;
			}
			set {
				UP_GKFriendRequestComposeViewController_set_composeViewDelegate (Uuid, value == null ? "" : value.Uuid);
			}
		}

		/// <summary>
		/// The array is serialized into a single string before it crosses to native code.
		/// AddRecipientsWithPlayerIDs below does the same with player IDs.
		/// </summary>
		public virtual void AddRecipientsWithEmailAddresses (object[] emailAddresses)
		{
			UP_GKFriendRequestComposeViewController_addRecipientsWithEmailAddresses_ (Uuid, _Serializer._Serialize (emailAddresses));
		}

		public virtual void AddRecipientsWithPlayerIDs (object[] playerIDs)
		{
			UP_GKFriendRequestComposeViewController_addRecipientsWithPlayerIDs_ (Uuid, _Serializer._Serialize (playerIDs));
		}

		public virtual void SetMessage (string message)
		{
			UP_GKFriendRequestComposeViewController_setMessage_ (Uuid, message);
		}

		/// <summary>
		/// Concrete delegate that turns the native DidFinish callback into the .NET event. When no
		/// handlers are attached, the call is ignored.
		/// </summary>
		internal class _GKFriendRequestComposeViewControllerDelegate : GKFriendRequestComposeViewControllerDelegate
		{
			internal EventHandler<EventArgs> _DidFinishHandlers;

			public _GKFriendRequestComposeViewControllerDelegate () :
				base ()
			{
			}

			public override void DidFinish (GKFriendRequestComposeViewController viewController)
			{
				if (_DidFinishHandlers != null)
				{
					_DidFinishHandlers (viewController, EventArgs.Empty);
				}
			}
		}
	}
}
