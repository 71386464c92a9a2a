/*
 * Wraps a native GKTurnBasedExchange object known by its uuid. Every property asks the native side
 * afresh through Uuid, and nothing is cached here. Participant and data values come back as uuids
 * and go through _ObjectCache._Create, which reuses the wrapper already kept for that uuid or
 * makes one, and gives null for a null or empty uuid. List values arrive as serialized text for
 * _Serializer, and dates as a count of seconds.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit {
	/// <summary>
	/// Represents an GKTurnBasedExchange object.
	/// </summary>
	public class GKTurnBasedExchange : NSObject {
		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_exchangeID(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_sender(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_recipients(string objUuid);

		[DllImport("__Internal")]
		protected static extern int UP_GKTurnBasedExchange_get_status(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_message(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_data(string objUuid);

		[DllImport("__Internal")]
		protected static extern double UP_GKTurnBasedExchange_get_sendDate(string objUuid);

		[DllImport("__Internal")]
		protected static extern double UP_GKTurnBasedExchange_get_timeoutDate(string objUuid);

		[DllImport("__Internal")]
		protected static extern double UP_GKTurnBasedExchange_get_completionDate(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_GKTurnBasedExchange_get_replies(string objUuid);

		public GKTurnBasedExchange(_IosBaseClass._NewHelper helper) : base(helper) {}
		/// <summary>
		/// _ObjectCache._Create uses this for objects from the native side; _Init registers this
		/// wrapper under uuid, or leaves Uuid null when uuid is empty.
		/// </summary>
		public GKTurnBasedExchange(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("GKTurnBasedExchange", uuid); }
		/// <summary>
		/// Allocates a fresh native object; when the native side returns no uuid, the wrapper stays
		/// unbound and its properties pass a null Uuid.
		/// </summary>
		public GKTurnBasedExchange() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKTurnBasedExchange");
			if (uuid != null && uuid.Length > 0) {
				_Init("GKTurnBasedExchange", uuid);
			} else {
				_uuid = null;
			}
		}

		static GKTurnBasedExchange() {
			if (_GameKitInit._initialized) {
			}
		}

		/// <summary>
		/// Hides NSObject's version so the check asks about GKTurnBasedExchange rather than
		/// NSObject; ClassExists below binds to this one.
		/// </summary>
		public static new bool InstancesRespondToSelector(string selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector("GKTurnBasedExchange", selectorName);
		}

		public static bool ClassExists {
			get {
				return InstancesRespondToSelector("init");
			}
		}

		public virtual string exchangeID {
			get {
				return UP_GKTurnBasedExchange_get_exchangeID(Uuid);
			}
		}

		public virtual GKTurnBasedParticipant sender {
			get {
				return _ObjectCache._Create(typeof(GKTurnBasedParticipant), UP_GKTurnBasedExchange_get_sender(Uuid)) as GKTurnBasedParticipant;
			}
		}

		/// <summary>
		/// The GKTurnBasedParticipant objects the exchange was sent to.
		/// </summary>
		public virtual object[] recipients {
			get {
				// The as cast yields null when the text does not deserialize to an array.
				return _Serializer._Deserialize(UP_GKTurnBasedExchange_get_recipients(Uuid)) as object[];
			}
		}

		public virtual GKTurnBasedExchangeStatus status {
			get {
				// A native value with no named member still casts and comes through as a bare
				// number.
				return (GKTurnBasedExchangeStatus) UP_GKTurnBasedExchange_get_status(Uuid);
			}
		}

		public virtual string message {
			get {
				return UP_GKTurnBasedExchange_get_message(Uuid);
			}
		}

		public virtual NSData data {
			get {
				return _ObjectCache._Create(typeof(NSData), UP_GKTurnBasedExchange_get_data(Uuid)) as NSData;
			}
		}

		public virtual DateTime sendDate {
			get {
				// The seconds are counted from DateTime.MinValue in UTC, so 1.5 becomes 15,000,000
				// ticks; any fraction below one tick is dropped by the cast.
				return new DateTime((long)(UP_GKTurnBasedExchange_get_sendDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		public virtual DateTime timeoutDate {
			get {
				return new DateTime((long)(UP_GKTurnBasedExchange_get_timeoutDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		public virtual DateTime completionDate {
			get {
				return new DateTime((long)(UP_GKTurnBasedExchange_get_completionDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		/// <summary>
		/// The GKTurnBasedExchangeReply objects received so far.
		/// </summary>
		public virtual object[] replies {
			get {
				return _Serializer._Deserialize(UP_GKTurnBasedExchange_get_replies(Uuid)) as object[];
			}
		}
	}
}
