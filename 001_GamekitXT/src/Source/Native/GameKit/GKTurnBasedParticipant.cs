/*
 * Wraps a native turn-based match participant identified by a Uuid, reading each value through
 * P/Invoke on every access rather than caching it. Dates arrive as seconds and are converted to
 * UTC DateTime values, and integer codes are cast to enums. Only matchOutcome can be written back.
 */
using System;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	// C# wrapper for GKTurnBasedParticipant
	public class GKTurnBasedParticipant : NSObject
	{
		public GKTurnBasedParticipant(_IosBaseClass._NewHelper helper) : base(helper) { }

		public GKTurnBasedParticipant(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("GKTurnBasedParticipant", uuid); }

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_get_lastTurnDate")]
		protected static extern double UP_GKTurnBasedParticipant_get_lastTurnDate(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_get_matchOutcome")]
		protected static extern int UP_GKTurnBasedParticipant_get_matchOutcome(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_set_matchOutcome")]
		protected static extern void UP_GKTurnBasedParticipant_set_matchOutcome(string objUuid, int value);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_get_playerID")]
		protected static extern string UP_GKTurnBasedParticipant_get_playerID(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_get_status")]
		protected static extern int UP_GKTurnBasedParticipant_get_status(string objUuid);

		[System.Runtime.InteropServices.DllImport ("__Internal", EntryPoint="UP_GKTurnBasedParticipant_get_timeoutDate")]
		protected static extern double UP_GKTurnBasedParticipant_get_timeoutDate(string objUuid);

		public GKTurnBasedParticipant() : base(_IosBaseClass._newHelper)
		{
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("GKTurnBasedParticipant");
			if (uuid == null || uuid.Length <= 0)
			{
				_uuid = null;
			}
			else
			{
				_Init("GKTurnBasedParticipant", uuid);
			}
		}

		/// <summary>
		/// Reading the field runs _GameKitInit's static initialization, if any, before this type is
		/// first used.
		/// </summary>
		static GKTurnBasedParticipant() { if (_GameKitInit._initialized) {} }
		public static bool InstancesRespondToSelector(string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector("GKTurnBasedParticipant", selectorName);
		}

		public static bool ClassExists
		{
			get {
				return InstancesRespondToSelector("init");
			}
		}

		public virtual DateTime lastTurnDate {
			get {
				// The seconds value is scaled by TimeSpan.TicksPerSecond (10,000,000) and
				// truncated to long, and the result counts from DateTime's year-one origin. For
				// example, 2.25 gives 22,500,000 ticks. Ticks outside DateTime's range make the
				// constructor throw ArgumentOutOfRangeException.
				return new DateTime((long)(UP_GKTurnBasedParticipant_get_lastTurnDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}

		public virtual GKTurnBasedMatchOutcome matchOutcome {
			get {
				int matchOutcomeInt = UP_GKTurnBasedParticipant_get_matchOutcome(Uuid);
				// The int is cast without a check, so a code the enum does not define comes back
				// as an unnamed enum value.
				return (GKTurnBasedMatchOutcome)matchOutcomeInt;
			}

			set {
				// The enum is sent to native as its underlying int.
				UP_GKTurnBasedParticipant_set_matchOutcome(Uuid, (int)value);
			}
		}

		public virtual string playerID {
			get {
				return UP_GKTurnBasedParticipant_get_playerID(Uuid);
			}
		}

		public virtual GKTurnBasedParticipantStatus status {
			get {
				int statusInt = UP_GKTurnBasedParticipant_get_status(Uuid);
				return (GKTurnBasedParticipantStatus)statusInt;
			}
		}

		public virtual DateTime timeoutDate {
			get {
				// Uses the same seconds-to-ticks conversion as lastTurnDate.
				return new DateTime((long)(UP_GKTurnBasedParticipant_get_timeoutDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}
	}
}
