/*
 * Read-only wrapper around a native invite object addressed by its Uuid string. It exposes whether
 * the invite is hosted, who sent it, and two unsigned player values. Each property getter calls
 * into native code on every read, and nothing is cached on the managed side.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKInvite : NSObject
	{
		[DllImport("__Internal", EntryPoint = "UP_GKInvite_get_hosted")]
		protected static extern bool
		UP_GKInvite_get_hosted (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKInvite_get_inviter")]
		protected static extern string
		UP_GKInvite_get_inviter (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKInvite_get_playerAttributes")]
		protected static extern uint
		UP_GKInvite_get_playerAttributes (string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_GKInvite_get_playerGroup")]
		protected static extern uint
		UP_GKInvite_get_playerGroup (string objUuid);

		/// <summary>
		/// Does not call _Init, so this constructor gives the wrapper no native identity.
		/// </summary>
		public GKInvite (_NewHelper helper) :
			base (helper)
		{
		}

		public GKInvite (_NewHelper helper, string uuid) :
			base (helper)
		{
			_Init ("GKInvite", uuid);
		}

		/// <summary>
		/// A null or empty identifier from native allocation leaves _uuid null rather than
		/// initialising the wrapper.
		/// </summary>
		public GKInvite () :
			base (_newHelper)
		{
			string uuid = UP_NSObject_alloc_init ("GKInvite");
			if (uuid != null && uuid.Length > 0)
			{
				_Init ("GKInvite", uuid);
			}
			else
			{
				this._uuid = null;
			}
		}

		static GKInvite ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		public static bool InstancesRespondToSelector (string selectorName)
		{
			return UP_NSObject_instancesRespondToSelector ("GKInvite", selectorName);
		}

		/// <summary>
		/// Treats instances responding to "init" as the test that the class is available at
		/// runtime.
		/// </summary>
		public static bool ClassExists {
			get { return InstancesRespondToSelector ("init"); }
		}

		public virtual bool hosted {
			get {
				return UP_GKInvite_get_hosted (Uuid);
			}
		}

		/// <summary>
		/// Returned as the plain string from native code, not wrapped as a player object.
		/// </summary>
		public virtual string inviter {
			get {
				return UP_GKInvite_get_inviter (Uuid);
			}
		}

		/// <summary>
		/// The unsigned value is returned exactly as native code reports it, with no conversion;
		/// playerGroup below is handled the same way.
		/// </summary>
		public virtual uint playerAttributes {
			get {
				return UP_GKInvite_get_playerAttributes (Uuid);
			}
		}

		public virtual uint playerGroup {
			get {
				return UP_GKInvite_get_playerGroup (Uuid);
			}
		}
	}
}
