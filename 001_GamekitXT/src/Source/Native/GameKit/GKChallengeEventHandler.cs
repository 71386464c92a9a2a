/*
 * Wraps a native GameKit challenge event handler and lets managed code read or replace its
 * delegate. The static ChallengeEventHandler call asks the native side for an instance and returns
 * a wrapper that _ObjectCache builds from the returned uuid. The Delegate getter does the same for
 * the current delegate. Its setter passes the delegate's uuid, or an empty string for null.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.GameKit {
	public class GKChallengeEventHandler : NSObject {

		#region External

		[DllImport("__Internal")]
		protected extern static string UP_GKChallengeEventHandler_challengeEventHandler();

		[DllImport("__Internal")]
		protected extern static string UP_GKChallengeEventHandler_get_delegate(string objUuid);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandler_set_delegate(string objUuid, string value);
		#endregion



		public GKChallengeEventHandler (_IosBaseClass._NewHelper helper) : base (helper) {}

		public GKChallengeEventHandler (_IosBaseClass._NewHelper helper, string uuid) : base (helper) {
			_Init ("GKChallengeEventHandler", uuid);}
		public GKChallengeEventHandler () : base (_IosBaseClass._newHelper) {
			var uuid = _IosBaseClass.UP_NSObject_alloc_init ("GKChallengeEventHandler");
			if (uuid != null && uuid.Length > 0) {
				_Init ("GKChallengeEventHandler", uuid);} else {
				this._uuid = null;
			}
		}

		static GKChallengeEventHandler () {
			if (_GameKitInit._initialized) {}
		}

		#region static methods
		public static Boolean InstancesRespondToSelector (String selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKChallengeEventHandler", selectorName);}

		/// <summary>
		/// Reports whether instances of the native class respond to init, as a check that the class
		/// is available at runtime.
		/// </summary>
		public static Boolean ClassExists {
			get {
				return InstancesRespondToSelector ("init");}
		}

		public static GKChallengeEventHandler ChallengeEventHandler () {
			String _result = UP_GKChallengeEventHandler_challengeEventHandler ();
			// The wrapper comes from _ObjectCache._Create through an as cast, so a result of
			// another type becomes null.
			return _ObjectCache._Create (typeof(GKChallengeEventHandler), _result) as GKChallengeEventHandler;
		}
		#endregion


		#region properties

		public virtual GKChallengeEventHandlerDelegate Delegate {
			get {
				String _result = UP_GKChallengeEventHandler_get_delegate (this.Uuid);
				return _ObjectCache._Create (typeof(GKChallengeEventHandlerDelegate), _result) as GKChallengeEventHandlerDelegate;
			}
			set {
				UP_GKChallengeEventHandler_set_delegate (this.Uuid, value == null ? "" : value.Uuid);}
		}
		#endregion
	}
}
