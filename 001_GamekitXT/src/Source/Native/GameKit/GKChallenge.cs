/*
 * Wraps a native GameKit challenge, identified by a uuid string, and exposes its read-only fields,
 * a decline action and a static query for received challenges. Each property goes straight to a
 * native getter with the uuid, so values are read fresh on every access and nothing is cached
 * here. The static loader registers its completion handler with _CallbackCache without an owner.
 * It converts the native reply into an object array and an NSError wrapper before calling the
 * handler.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.GameKit {
	public class GKChallenge : NSObject {

		#region External

		[DllImport("__Internal")]
		protected extern static void UP_GKChallenge_loadReceivedChallengesWithCompletionHandler_(string completionHandler);

		[DllImport("__Internal")]
		protected extern static double UP_GKChallenge_get_completionDate(string objUuid);

		[DllImport("__Internal")]
		protected extern static double UP_GKChallenge_get_issueDate(string objUuid);

		[DllImport("__Internal")]
		protected extern static string UP_GKChallenge_get_issuingPlayerID(string objUuid);

		[DllImport("__Internal")]
		protected extern static string UP_GKChallenge_get_message(string objUuid);

		[DllImport("__Internal")]
		protected extern static string UP_GKChallenge_get_receivingPlayerID(string objUuid);

		[DllImport("__Internal")]
		protected extern static int UP_GKChallenge_get_state(string objUuid);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallenge_decline(string objUuid);
		#endregion



		public GKChallenge (_IosBaseClass._NewHelper helper) : base (helper) {}

		public GKChallenge (_IosBaseClass._NewHelper helper, string uuid) : base (helper) {
			_Init ("GKChallenge", uuid);}
		public GKChallenge () : base (_IosBaseClass._newHelper) {
			var uuid = _IosBaseClass.UP_NSObject_alloc_init ("GKChallenge");
			if (uuid != null && uuid.Length > 0) {
				_Init ("GKChallenge", uuid);} else {
				this._uuid = null;
			}
		}

		static GKChallenge () {
			if (_GameKitInit._initialized) {}
		}

		#region static methods
		public static Boolean InstancesRespondToSelector (String selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKChallenge", selectorName);}

		public static Boolean ClassExists {
			get {
				return InstancesRespondToSelector ("init");}
		}

		public static void LoadReceivedChallenges (Action<Object[], NSError> completionHandler) {
			// A null handler is passed as an empty string; otherwise the key returned by
			// _CallbackCache is passed, with null as owner because no instance is involved.
			UP_GKChallenge_loadReceivedChallengesWithCompletionHandler_ (completionHandler == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_loadReceivedChallengesWithCompletionHandler__completionHandler_callback), completionHandler, null));}

		static object _loadReceivedChallengesWithCompletionHandler__completionHandler_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<Object[], NSError> _callback = _callbackGeneric as Action<Object[], NSError>;
			// The as cast yields null when the deserialized value is not an object array, so the
			// handler can receive null challenges.
			Object[] challenges = _Serializer._Deserialize (args ["challenges"]) as Object[];
			NSError error = _ObjectCache._Create (typeof(NSError), args ["error"] as String) as NSError;
			_callback (challenges, error);
			return null;}
		#endregion


		#region properties

		public virtual DateTime completionDate {
			get {
				// The native seconds are scaled to 100-ns ticks counted from DateTime's zero
				// point, so 1.5 gives 15,000,000 ticks. Anything smaller than one tick is cut off
				// by the long cast, and a result outside DateTime's range throws
				// ArgumentOutOfRangeException.
				return new DateTime ((long)(UP_GKChallenge_get_completionDate (this.Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		public virtual DateTime issueDate {
			get {
				return new DateTime ((long)(UP_GKChallenge_get_issueDate (this.Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		public virtual String issuingPlayerID {
			get {
				return UP_GKChallenge_get_issuingPlayerID (this.Uuid);
			}
		}

		public virtual String message {
			get {
				return UP_GKChallenge_get_message (this.Uuid);
			}
		}

		public virtual String receivingPlayerID {
			get {
				return UP_GKChallenge_get_receivingPlayerID (this.Uuid);
			}
		}

		public virtual GKChallengeState state {
			get {
				int _result = UP_GKChallenge_get_state (this.Uuid);
				// The int is cast without a range check, so an unexpected native value becomes a
				// GKChallengeState that has no named member.
				return (GKChallengeState)_result;
			}
		}
		#endregion


		public virtual void Decline () {
			UP_GKChallenge_decline (this.Uuid);
		}
	}
}
