/*
 * Wraps the native GameKit score and score-challenge classes for managed code: each GKScore or
 * GKScoreChallenge holds a native object named by a uuid string, and every property or method
 * hands that uuid to an exported native function. Constructors get the uuid from a native
 * alloc/init call. An empty or null result leaves the wrapper without one. Asynchronous calls pass
 * a key built by _CallbackCache._Add from a private static trampoline and the caller's delegate;
 * the trampoline later rebuilds managed values from an argument dictionary and invokes the
 * delegate. Arrays cross the boundary as strings through _Serializer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	/**
	 * Objects of this class are used to send scores to the Game Center achievement and challenges server. You generally set various properties of this object such as its value property, then call its reportScoreWithCompletionHandler: method to actually send the data to the server. To submit scores linked to challenges, create all score objects prior to submission, then report them using a variation of the reportScores:withEligibleChallenges:withCompletionHandler: class method.
	 *
	 * https://developer.apple.com/documentation/gamekit/gkscore?language=objc
	 */
	public class GKScore : NSObject
	{
		/// <summary>
		/// Entry points are resolved from the current process image ("__Internal"). Native objects
		/// are passed as uuid strings and callbacks as cache-key strings, where an empty string
		/// means no handler.
		/// </summary>
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_reportScores_withCompletionHandler_( string scores, string completionHandler );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_reportScores_withEligibleChallenges_withCompletionHandler_( string scores, string challenges, string completionHandler );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_get_category( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_set_category( string objUuid, string value );
		[DllImport("__Internal")]
		protected static extern ulong UP_GKScore_get_context( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_set_context( string objUuid, ulong value );
		[DllImport("__Internal")]
		protected static extern double UP_GKScore_get_date( string objUuid );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_get_formattedValue( string objUuid );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_get_leaderboardIdentifier( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_set_leaderboardIdentifier( string objUuid, string value );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_get_playerID( string objUuid );
		[DllImport("__Internal")]
		protected static extern int UP_GKScore_get_rank( string objUuid );
		[DllImport("__Internal")]
		protected static extern bool UP_GKScore_get_shouldSetDefaultLeaderboard( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_set_shouldSetDefaultLeaderboard( string objUuid, bool value );
		[DllImport("__Internal")]
		protected static extern long UP_GKScore_get_value( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_set_value( string objUuid, long value );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_challengeComposeControllerWithPlayers_message_completionHandler_( string objUuid, string playerIDs, string message, string completionHandler );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_alloc_initWithCategory_( string className, string category );
		[DllImport("__Internal")]
		protected static extern string UP_GKScore_alloc_initWithLeaderboardIdentifier_forPlayer_( string className, string identifier, string playerID );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_issueChallengeToPlayers_message_( string objUuid, string playerIDs, string message );
		[DllImport("__Internal")]
		protected static extern void UP_GKScore_reportScoreWithCompletionHandler_( string objUuid, string completionHandler );
		
		/// <summary>
		/// Calls only the base constructor and skips _Init, so no native object is bound by this
		/// overload.
		/// </summary>
		public GKScore(_IosBaseClass._NewHelper helper) : base(helper) {}

		/// <summary>
		/// Binds the wrapper to a native object whose uuid is already known, such as one returned
		/// from another native call.
		/// </summary>
		public GKScore(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
		{
			_Init("GKScore", uuid);
		}

		public GKScore() : base(_IosBaseClass._newHelper)
		{
			// Allocates and initializes a new native GKScore; the returned uuid is what every
			// later property and method passes back to native code.
			string uuid = UP_NSObject_alloc_init("GKScore");
			if (uuid != null && uuid.Length > 0)
			{
				_Init("GKScore", uuid);
			}
			else
			{
				// A null or empty uuid means no native object was produced, so the wrapper is left
				// with a null _uuid instead of being initialized.
				_uuid = null;
			}
		}
		
		public GKScore(string category) : base(_IosBaseClass._newHelper)
		{
			// The category string goes straight to the native initializer; it is not checked here.
			string uuid = UP_GKScore_alloc_initWithCategory_("GKScore", category);
			if (uuid != null && uuid.Length > 0)
			{
				_Init("GKScore", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		public GKScore(string identifier, string playerID) : base(_IosBaseClass._newHelper)
		{
			// Both identifier and playerID are forwarded unchanged to the native initializer, and
			// the result is handled like the other constructors.
			string uuid = UP_GKScore_alloc_initWithLeaderboardIdentifier_forPlayer_("GKScore", identifier, playerID);
			if (uuid != null && uuid.Length > 0)
			{
				_Init("GKScore", uuid);
			}
			else
			{
				_uuid = null;
			}
		}
		
		static GKScore()
		{
			// The empty if reads _GameKitInit._initialized only so that the type's static
			// initialization runs before any GKScore member is used.
			if (_GameKitInit._initialized){}
		}
		
		public static bool InstancesRespondToSelector(string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector("GKScore", selectorName);
		}

		public static bool ClassExists
		{
			get
			{
				// Reports true only when native instances of GKScore respond to "init", which
				// serves as a test that the class is available at runtime.
				return InstancesRespondToSelector("init");
			}
		}

		public static void ReportScores(object[] scores, Action<NSError> completionHandler)
		{
			// Scores are serialized into one string. With a null handler an empty key is sent.
			// Otherwise the trampoline and delegate are passed to _Add with null as the third
			// argument, since this call belongs to no instance.
			UP_GKScore_reportScores_withCompletionHandler_(_Serializer._Serialize(scores),
				completionHandler == null ? "" : _CallbackCache._Add(_reportScores_withCompletionHandler__completionHandler_callback, completionHandler, null));
		}
		
		/// <summary>
		/// Runs when the native side completes the report: it casts the stored delegate back to
		/// Action&lt;NSError&gt;, wraps the "error" entry, and returns null because the handler has
		/// no result.
		/// </summary>
		private static object _reportScores_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<NSError>;
			// The args dictionary must contain an "error" key, or the indexer throws
			// KeyNotFoundException; the value is treated as a uuid string for
			// _ObjectCache._Create.
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			_callback(error);
			return null;
		}
		
		public static void ReportScores(object[] scores, object[] challenges, Action<NSError> completionHandler)
		{
			// Scores and eligible challenges are serialized separately, so the native side
			// receives two independent array strings alongside the callback key.
			UP_GKScore_reportScores_withEligibleChallenges_withCompletionHandler_(_Serializer._Serialize(scores)
				, _Serializer._Serialize(challenges)
				, completionHandler == null ? "" : _CallbackCache._Add(_reportScores_withEligibleChallenges_withCompletionHandler__completionHandler_callback, completionHandler, null));
		}
		
		private static object _reportScores_withEligibleChallenges_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<NSError>;
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			_callback(error);
			return null;
		}

		public virtual string category
		{
			get
			{
				return UP_GKScore_get_category(Uuid);
			}
			set
			{
				UP_GKScore_set_category(Uuid, value);
			}
		}

		public virtual ulong context
		{
			get
			{
				return UP_GKScore_get_context(Uuid);
			}
			set
			{
				UP_GKScore_set_context(Uuid, value);
			}
		}

		public virtual DateTime date
		{
			get
			{
				double seconds = UP_GKScore_get_date(Uuid);
				// Converts native seconds into DateTime ticks with UTC kind; for example 1.5
				// seconds gives 15,000,000 ticks, counted from DateTime's zero tick.
				return new DateTime((long)(seconds * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
			}
		}
		
		public virtual string formattedValue
		{
			get
			{
				return UP_GKScore_get_formattedValue(Uuid);
			}
		}
		
		public virtual string leaderboardIdentifier
		{
			get
			{
				return UP_GKScore_get_leaderboardIdentifier(Uuid);
			}
			set
			{
				UP_GKScore_set_leaderboardIdentifier(Uuid, value);
			}
		}
		
		public virtual string playerID
		{
			get
			{
				return UP_GKScore_get_playerID(Uuid);
			}
		}
		
		public virtual int rank
		{
			get
			{
				return UP_GKScore_get_rank(Uuid);
			}
		}
		
		public virtual bool shouldSetDefaultLeaderboard
		{
			get
			{
				return UP_GKScore_get_shouldSetDefaultLeaderboard(Uuid);
			}
			set
			{
				UP_GKScore_set_shouldSetDefaultLeaderboard(Uuid, value);
			}
		}

		public virtual long value
		{
			get
			{
				return UP_GKScore_get_value(Uuid);
			}
			set
			{
				UP_GKScore_set_value(Uuid, value);
			}
		}

		public virtual UIViewController ChallengeComposeController(object[] playerIDs, string message, Action<UIViewController, bool, object[]> completionHandler)
		{
			// Player IDs are serialized, and the callback key is registered with this instance as
			// the third argument. The native call returns the uuid of a view controller.
			var uuid = UP_GKScore_challengeComposeControllerWithPlayers_message_completionHandler_(Uuid, _Serializer._Serialize(playerIDs), message,
				completionHandler == null ? "" : _CallbackCache._Add(_challengeComposeControllerWithPlayers_message_completionHandler__completionHandler_callback, completionHandler, this));

			// The returned uuid is turned into a managed UIViewController through the object
			// cache, so the caller can present it.
			return _ObjectCache._Create(typeof(UIViewController), uuid) as UIViewController;
		}
		
		private static object _challengeComposeControllerWithPlayers_message_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<UIViewController, bool, object[]>;
			var composeController = _ObjectCache._Create(typeof(UIViewController), args["composeController"] as string) as UIViewController;
			// Convert.ChangeType accepts whatever type the dictionary holds for
			// "didIssueChallenge", such as a boxed bool or a string like "True", and produces a
			// bool.
			var didIssueChallenge = (bool)Convert.ChangeType(args["didIssueChallenge"], typeof(bool));
			// The sent player IDs arrive in serialized form and are deserialized back into an
			// object array before the delegate is called.
			var sentPlayerIDs = _Serializer._Deserialize(args["sentPlayerIDs"]) as object[];
			_callback(composeController, didIssueChallenge, sentPlayerIDs);
			return null;
		}

		public virtual void IssueChallengeToPlayers(object[] playerIDs, string message)
		{
			UP_GKScore_issueChallengeToPlayers_message_(Uuid, _Serializer._Serialize(playerIDs), message);
		}

		public virtual void ReportScore(Action<NSError> completionHandler)
		{
			// Reports only this score by its uuid; a null handler sends an empty key, and
			// otherwise the instance is passed along with the trampoline.
			UP_GKScore_reportScoreWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_reportScoreWithCompletionHandler__completionHandler_callback, completionHandler, this));
		}
		
		private static object _reportScoreWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<NSError>;
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			_callback(error);
			return null;
		}
	}
	
	/**
	 * A game challenge requesting a specified score that a player must meet or beat. This class implements the GKChallenge interface.
	 *
	 * https://developer.apple.com/documentation/gamekit/gkscorechallenge?language=objc
	 */
	public class GKScoreChallenge : GKChallenge
	{
		[DllImport("__Internal")]
		protected static extern string UP_GKScoreChallenge_get_score( string objUuid );
		[DllImport("__Internal")]
		protected static extern void UP_GKScoreChallenge_loadReceivedChallengesWithCompletionHandler_( string completionHandler );

		public GKScoreChallenge(_IosBaseClass._NewHelper helper) : base(helper) {}

		public GKScoreChallenge(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
		{
			_Init("GKScoreChallenge", uuid);
		}

		public GKScoreChallenge() : base(_IosBaseClass._newHelper)
		{
			string uuid = UP_NSObject_alloc_init("GKScoreChallenge");
			if (uuid != null && uuid.Length > 0)
			{
				_Init("GKScoreChallenge", uuid);
			}
			else
			{
				// As with GKScore, a failed native allocation leaves the challenge wrapper with a
				// null uuid.
				_uuid = null;
			}
		}

		static GKScoreChallenge()
		{
			// Reads _GameKitInit._initialized only to force that type's static initialization
			// before any GKScoreChallenge member runs.
			if (_GameKitInit._initialized){}
		}
		
		public static bool InstancesRespondToSelector(string selectorName)
		{
			return NSObject.UP_NSObject_instancesRespondToSelector("GKScoreChallenge", selectorName);
		}

		public static bool ClassExists
		{
			get
			{
				return InstancesRespondToSelector("init");
			}
		}

		public static void LoadReceivedChallenges(Action<object[], NSError> completionHandler)
		{
			// A static call, so null is passed as the instance when registering the handler; an
			// empty key is sent when completionHandler is null.
			UP_GKScoreChallenge_loadReceivedChallengesWithCompletionHandler_(completionHandler == null ? "" : _CallbackCache._Add(_loadReceivedChallengesWithCompletionHandler__completionHandler_callback, completionHandler, null));
		}
		
		private static object _loadReceivedChallengesWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var _callback = _callbackGeneric as Action<object[], NSError>;
			// Both "challenges" and "error" keys must be present in args. Challenges are
			// deserialized into an object array, and the error is wrapped from its uuid.
			var challenges = _Serializer._Deserialize(args["challenges"]) as object[];
			var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
			_callback(challenges, error);
			return null;
		}

		public virtual GKScore score
		{
			get
			{
				var uuid = UP_GKScoreChallenge_get_score(Uuid);
				// Fetches the uuid of the challenge's native score and wraps it as a GKScore via
				// the object cache.
				return _ObjectCache._Create(typeof(GKScore), uuid) as GKScore;
			}
		}
	}
}
