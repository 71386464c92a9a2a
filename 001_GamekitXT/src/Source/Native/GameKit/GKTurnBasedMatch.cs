/*
 * Wraps a native turn-based match object behind a string handle. Every instance member passes the
 * handle (Uuid) as the first argument to an exported native function, and the static members pass
 * no instance handle. Object arguments are sent as their own handles, arrays go through
 * _Serializer, and a missing object or completion handler is sent as an empty string. Each call
 * that takes a completion handler registers the caller's delegate with _CallbackCache together
 * with a private static trampoline. The trampoline pulls named entries out of its argument
 * dictionary, turns handles back into wrappers through _ObjectCache, and invokes the delegate.
 * Property getters query the native side on every read and keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
    /// <summary>
    /// The class is not partial, so Uuid, _uuid, _Init, _newHelper and UP_NSObject_alloc_init,
    /// which are used here but not declared here, come from the NSObject base chain.
    /// </summary>
    public class GKTurnBasedMatch : NSObject
    {
        /// <summary>
        /// Builds a wrapper without allocating or binding a native object: only the base
        /// constructor runs and no handle is assigned here, so instance members send whatever Uuid
        /// the base holds afterwards.
        /// </summary>
        public GKTurnBasedMatch(_IosBaseClass._NewHelper helper)
            : base(helper)
        {
        }

        /// <summary>
        /// Binds the wrapper to an existing native object named by uuid without allocating a new
        /// one. The class name string must match the one passed to alloc-init and to the selector
        /// probe below.
        /// </summary>
        public GKTurnBasedMatch(_IosBaseClass._NewHelper helper, string uuid)
            : base(helper)
        {
            _Init("GKTurnBasedMatch", uuid);
        }

        /// <summary>
        /// Allocates and initialises a fresh native object through _newHelper and the base
        /// alloc-init export, then binds to the handle it returns.
        /// </summary>
        public GKTurnBasedMatch() : base(_newHelper)
        {
            // Get a reference to the native objective-C object.
            string ret = UP_NSObject_alloc_init("GKTurnBasedMatch");
            // A null or empty handle means native allocation produced nothing. In that case _Init
            // is skipped and _uuid is set to null, so later instance calls on this wrapper send a
            // null handle.
            if (ret != null && ret.Length > 0)
            {
                _Init("GKTurnBasedMatch", ret);
            }
            else
            {
                _uuid = null;
            }
        }

        /// <summary>
        /// Every import below resolves against "__Internal", the symbols linked statically into the
        /// app binary. Handles, data objects and handler identifiers all cross as strings, and
        /// enums cross as int.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_findMatchForRequest_withCompletionHandler_(string request, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_loadMatchesWithCompletionHandler_(string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_loadMatchWithID_withCompletionHandler_(string matchID, string completionHandler);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_activeExchanges(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_completedExchanges(string objUuid);

        /// <summary>
        /// The creation date crosses as a plain double; the creationDate getter converts it.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern double UP_GKTurnBasedMatch_get_creationDate(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_currentParticipant(string objUuid);

        [DllImport("__Internal")]
        protected static extern uint UP_GKTurnBasedMatch_get_exchangeDataMaximumSize(string objUuid);

        [DllImport("__Internal")]
        protected static extern uint UP_GKTurnBasedMatch_get_exchangeMaxInitiatedExchangesPerPlayer(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_exchanges(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_matchData(string objUuid);

        [DllImport("__Internal")]
        protected static extern uint UP_GKTurnBasedMatch_get_matchDataMaximumSize(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_matchID(string objUuid);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_message(string objUuid);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_set_message(string objUuid, string value);

        [DllImport("__Internal")]
        protected static extern string UP_GKTurnBasedMatch_get_participants(string objUuid);

        /// <summary>
        /// The status crosses as an int and is cast to GKTurnBasedMatchStatus by the status getter.
        /// </summary>
        [DllImport("__Internal")]
        protected static extern int UP_GKTurnBasedMatch_get_status(string objUuid);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_acceptInviteWithCompletionHandler_(string objUuid, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_declineInviteWithCompletionHandler_(string objUuid, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_endMatchInTurnWithMatchData_completionHandler_(string objUuid, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_endMatchInTurnWithMatchData_scores_achievements_completionHandler_(string objUuid, string matchData, string scores, string achievements, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_endTurnWithNextParticipant_matchData_completionHandler_(string objUuid, string nextParticipant, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_endTurnWithNextParticipants_turnTimeout_matchData_completionHandler_(string objUuid, string nextParticipants, double timeout, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_loadMatchDataWithCompletionHandler_(string objUuid, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_participantQuitInTurnWithOutcome_nextParticipant_matchData_completionHandler_(string objUuid, int matchOutcome, string nextParticipant, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_participantQuitInTurnWithOutcome_nextParticipants_turnTimeout_matchData_completionHandler_(string objUuid, int matchOutcome, string nextParticipants, double timeout, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_participantQuitOutOfTurnWithOutcome_withCompletionHandler_(string objUuid, int matchOutcome, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_rematchWithCompletionHandler_(string objUuid, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_removeWithCompletionHandler_(string objUuid, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_saveCurrentTurnWithMatchData_completionHandler_(string objUuid, string matchData, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_saveMergedMatchData_withResolvedExchanges_completionHandler_(string objUuid, string matchData, string exchanges, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_sendExchangeToParticipants_data_localizableMessageKey_arguments_timeout_completionHandler_(string objUuid, string participants, string data, string key, string arguments, double timeout, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_sendReminderToParticipants_localizableMessageKey_arguments_completionHandler_(string objUuid, string participants, string key, string arguments, string completionHandler);

        [DllImport("__Internal")]
        protected static extern void UP_GKTurnBasedMatch_setLocalizableMessageWithKey_arguments_(string objUuid, string key, string arguments);

        /// <summary>
        /// These are offered for the timeout parameters of EndTurn, ParticipantQuitInTurn and
        /// SendExchangeToParticipants. Nothing in this class applies them automatically, and each
        /// timeout is forwarded unchanged.
        /// </summary>
        public const double GKTurnTimeoutDefault = 604800.0;
        public const double GKTurnTimeoutNone = 0.0;

        static GKTurnBasedMatch()
        {
            // Touching _GameKitInit forces its static constructor to run
            // before any native static method of this class is called.
            if (_GameKitInit._initialized) { }
        }

        /// <summary>
        /// The class name is fixed to "GKTurnBasedMatch", so only selectorName varies. The check
        /// goes to the shared NSObject export rather than to a class-specific one.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("GKTurnBasedMatch", selectorName);
        }

        public static bool ClassExists
        {
            get
            {
                // Probing "init" doubles as a test that the native class is present, so callers
                // can check ClassExists before using the parameterless constructor.
                return InstancesRespondToSelector("init");
            }
        }

        public static void FindMatch(GKMatchRequest request, Action<GKTurnBasedMatch, NSError> completionHandler)
        {
            // Static call, so the third argument to _CallbackCache._Add is null, where instance
            // methods pass this. A null request becomes "" and a null handler becomes "", in which
            // case nothing is registered in the cache.
            UP_GKTurnBasedMatch_findMatchForRequest_withCompletionHandler_(request == null ? "" : request.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_findMatchForRequest_withCompletionHandler__completionHandler_callback, completionHandler, null));
        }

        /// <summary>
        /// Trampoline registered by FindMatch and invoked with the original delegate and a
        /// dictionary of results. The Dictionary indexer throws KeyNotFoundException if "match" or
        /// "error" is absent. A non-string value becomes null through the as cast, and if the
        /// delegate is not an Action&lt;GKTurnBasedMatch, NSError&gt;, del_ is null and the call
        /// throws. It always returns null.
        /// </summary>
        private static object _findMatchForRequest_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<GKTurnBasedMatch, NSError> del_ = _callbackGeneric as Action<GKTurnBasedMatch, NSError>;
            GKTurnBasedMatch arg_match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_match, arg_error);
            return null;
        }

        public static void LoadMatches(Action<object[], NSError> completionHandler)
        {
            // Static like FindMatch, so no instance is attached to the cached handler. With a null
            // handler, "" is sent and no callback entry is created.
            UP_GKTurnBasedMatch_loadMatchesWithCompletionHandler_(completionHandler == null ? "" : _CallbackCache._Add(_loadMatchesWithCompletionHandler__completionHandler_callback, completionHandler, null));
        }

        private static object _loadMatchesWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<object[], NSError> del_ = _callbackGeneric as Action<object[], NSError>;
            // "matches" is deserialized rather than looked up in _ObjectCache. If the result is
            // not an object[], the as cast yields null, and the elements are typed object, so the
            // receiver must cast each one.
            object[] arg_matches = _Serializer._Deserialize(args["matches"]) as object[];
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_matches, arg_error);
            return null;
        }

        public static void LoadMatch(string matchID, Action<GKTurnBasedMatch, NSError> completionHandler)
        {
            // Unlike object arguments, matchID is passed as is. A null string is not replaced by
            // "" and marshals as a null pointer.
            UP_GKTurnBasedMatch_loadMatchWithID_withCompletionHandler_(matchID, completionHandler == null ? "" : _CallbackCache._Add(_loadMatchWithID_withCompletionHandler__completionHandler_callback, completionHandler, null));
        }

        /// <summary>
        /// Same shape as the FindMatch trampoline, reading "match" and "error" from the dictionary
        /// and returning null after invoking the delegate.
        /// </summary>
        private static object _loadMatchWithID_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<GKTurnBasedMatch, NSError> del_ = _callbackGeneric as Action<GKTurnBasedMatch, NSError>;
            GKTurnBasedMatch arg_match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_match, arg_error);
            return null;
        }

        public virtual object[] activeExchanges
        {
            get
            {
                // Each read makes a fresh native call and a fresh deserialization, so two reads
                // return two distinct arrays. A value that does not deserialize to object[] comes
                // back as null.
                return _Serializer._Deserialize(UP_GKTurnBasedMatch_get_activeExchanges(Uuid)) as object[];
            }
        }

        public virtual object[] completedExchanges
        {
            get
            {
                // Follows the same pattern as activeExchanges: it is read anew on every access and
                // returns null if the payload is not an array.
                return _Serializer._Deserialize(UP_GKTurnBasedMatch_get_completedExchanges(Uuid)) as object[];
            }
        }

        public virtual DateTime creationDate
        {
            get
            {
                // The double is multiplied by TimeSpan.TicksPerSecond (10,000,000) and truncated
                // to long ticks counted from DateTime's zero point, tagged Utc. For example, 2.5
                // becomes 25,000,000 ticks, and 1.23456789 becomes 12,345,678 ticks because the
                // last fraction is dropped. A negative value gives negative ticks, which the
                // DateTime constructor rejects with ArgumentOutOfRangeException.
                return new DateTime((long)(UP_GKTurnBasedMatch_get_creationDate(Uuid) * TimeSpan.TicksPerSecond), DateTimeKind.Utc);
            }
        }

        public virtual GKTurnBasedParticipant currentParticipant
        {
            get
            {
                string raw_ret = UP_GKTurnBasedMatch_get_currentParticipant(Uuid);
                // The raw handle goes straight to _ObjectCache._Create, which produces the
                // GKTurnBasedParticipant wrapper, and the as cast returns null if the created
                // object is of another type.
                return _ObjectCache._Create(typeof(GKTurnBasedParticipant), raw_ret) as GKTurnBasedParticipant;
            }
        }

        public virtual uint exchangeDataMaximumSize
        {
            get
            {
                // The uint comes straight from native with no conversion or caching. The same
                // holds for exchangeMaxInitiatedExchangesPerPlayer and matchDataMaximumSize.
                return UP_GKTurnBasedMatch_get_exchangeDataMaximumSize(Uuid);
            }
        }

        public virtual uint exchangeMaxInitiatedExchangesPerPlayer
        {
            get
            {
                return UP_GKTurnBasedMatch_get_exchangeMaxInitiatedExchangesPerPlayer(Uuid);
            }
        }

        public virtual object[] exchanges
        {
            get
            {
                // This is the third exchange list and uses the same deserialize-and-cast path as
                // the other two, with no filtering or merging done here.
                return _Serializer._Deserialize(UP_GKTurnBasedMatch_get_exchanges(Uuid)) as object[];
            }
        }

        public virtual NSData matchData
        {
            get
            {
                string raw_ret = UP_GKTurnBasedMatch_get_matchData(Uuid);
                // The match data is returned as an NSData wrapper built from a handle, not as a
                // byte array. Each read asks native for the handle again.
                return _ObjectCache._Create(typeof(NSData), raw_ret) as NSData;
            }
        }

        public virtual uint matchDataMaximumSize
        {
            get
            {
                return UP_GKTurnBasedMatch_get_matchDataMaximumSize(Uuid);
            }
        }

        public virtual string matchID
        {
            get
            {
                // The match ID string is returned unchanged from native. It is the same kind of
                // value LoadMatch accepts.
                return UP_GKTurnBasedMatch_get_matchID(Uuid);
            }
        }

        public virtual string message
        {
            get
            {
                return UP_GKTurnBasedMatch_get_message(Uuid);
            }
            set
            {
                // The setter forwards value unchanged, including null, with no validation. The
                // getter always re-reads native, so a read after a write shows whatever native
                // stored.
                UP_GKTurnBasedMatch_set_message(Uuid, value);
            }
        }

        public virtual object[] participants
        {
            get
            {
                // The participants array is deserialized on every read. Its elements are typed
                // object, so callers cast them before passing them to EndTurn or
                // ParticipantQuitInTurn.
                return _Serializer._Deserialize(UP_GKTurnBasedMatch_get_participants(Uuid)) as object[];
            }
        }

        public virtual GKTurnBasedMatchStatus status
        {
            get
            {
                int ret = UP_GKTurnBasedMatch_get_status(Uuid);
                // Casting an int to an enum never fails in C#, so a native value with no matching
                // GKTurnBasedMatchStatus member is returned as that raw number.
                return (GKTurnBasedMatchStatus)ret;
            }
        }

        public virtual void AcceptInvite(Action<GKTurnBasedMatch, NSError> completionHandler)
        {
            // Instance methods pass this as the third argument to _CallbackCache._Add, so the
            // cached entry is associated with this wrapper. The static methods above pass null
            // instead.
            UP_GKTurnBasedMatch_acceptInviteWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_acceptInviteWithCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        /// <summary>
        /// The result arrives under "match" and is wrapped through _ObjectCache, so it can be a
        /// different wrapper from the one AcceptInvite was called on.
        /// </summary>
        private static object _acceptInviteWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<GKTurnBasedMatch, NSError> del_ = _callbackGeneric as Action<GKTurnBasedMatch, NSError>;
            GKTurnBasedMatch arg_match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_match, arg_error);
            return null;
        }

        public virtual void DeclineInvite(Action<NSError> completionHandler)
        {
            UP_GKTurnBasedMatch_declineInviteWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_declineInviteWithCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        /// <summary>
        /// Only "error" is read. Every Action&lt;NSError&gt; trampoline in this class follows this
        /// shape: cast, wrap the error handle, invoke, return null.
        /// </summary>
        private static object _declineInviteWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void EndMatchInTurn(NSData matchData, Action<NSError> completionHandler)
        {
            // A null matchData is sent as "" rather than as a null handle, which is the same rule
            // every object argument in this class follows.
            UP_GKTurnBasedMatch_endMatchInTurnWithMatchData_completionHandler_(Uuid, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_endMatchInTurnWithMatchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _endMatchInTurnWithMatchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void EndMatchInTurn(NSData matchData, object[] scores, object[] achievements, Action<NSError> completionHandler)
        {
            // scores and achievements are serialized with no null check in this method. How a null
            // array is encoded is left to _Serializer._Serialize.
            UP_GKTurnBasedMatch_endMatchInTurnWithMatchData_scores_achievements_completionHandler_(Uuid, matchData == null ? "" : matchData.Uuid, _Serializer._Serialize(scores), _Serializer._Serialize(achievements), completionHandler == null ? "" : _CallbackCache._Add(_endMatchInTurnWithMatchData_scores_achievements_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _endMatchInTurnWithMatchData_scores_achievements_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void EndTurn(GKTurnBasedParticipant nextParticipant, NSData matchData, Action<NSError> completionHandler)
        {
            // nextParticipant and matchData each become their handle or "". The three string
            // arguments must keep this order to line up with the native signature.
            UP_GKTurnBasedMatch_endTurnWithNextParticipant_matchData_completionHandler_(Uuid, nextParticipant == null ? "" : nextParticipant.Uuid, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_endTurnWithNextParticipant_matchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _endTurnWithNextParticipant_matchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void EndTurn(object[] nextParticipants, double timeout, NSData matchData, Action<NSError> completionHandler)
        {
            // This is the multi-participant overload: the array is serialized, and timeout is
            // passed as the raw double, so GKTurnTimeoutDefault or GKTurnTimeoutNone can be
            // supplied here.
            UP_GKTurnBasedMatch_endTurnWithNextParticipants_turnTimeout_matchData_completionHandler_(Uuid, _Serializer._Serialize(nextParticipants), timeout, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_endTurnWithNextParticipants_turnTimeout_matchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _endTurnWithNextParticipants_turnTimeout_matchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void LoadMatchData(Action<NSData, NSError> completionHandler)
        {
            UP_GKTurnBasedMatch_loadMatchDataWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_loadMatchDataWithCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _loadMatchDataWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSData, NSError> del_ = _callbackGeneric as Action<NSData, NSError>;
            // This trampoline reads two keys, "matchData" and "error". Either one missing from the
            // dictionary makes the indexer throw before the delegate runs.
            NSData arg_matchData = _ObjectCache._Create(typeof(NSData), args["matchData"] as string) as NSData;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_matchData, arg_error);
            return null;
        }

        public virtual void ParticipantQuitInTurn(GKTurnBasedMatchOutcome matchOutcome, GKTurnBasedParticipant nextParticipant, NSData matchData, Action<NSError> completionHandler)
        {
            // The outcome enum is cast to int for the native side, so any int value of
            // GKTurnBasedMatchOutcome, named or not, is forwarded.
            UP_GKTurnBasedMatch_participantQuitInTurnWithOutcome_nextParticipant_matchData_completionHandler_(Uuid, (int)matchOutcome, nextParticipant == null ? "" : nextParticipant.Uuid, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_participantQuitInTurnWithOutcome_nextParticipant_matchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _participantQuitInTurnWithOutcome_nextParticipant_matchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void ParticipantQuitInTurn(GKTurnBasedMatchOutcome matchOutcome, object[] nextParticipants, double timeout, NSData matchData, Action<NSError> completionHandler)
        {
            // This combines the int outcome with a serialized participant array and a raw timeout,
            // in the same argument order as the multi-participant EndTurn.
            UP_GKTurnBasedMatch_participantQuitInTurnWithOutcome_nextParticipants_turnTimeout_matchData_completionHandler_(Uuid, (int)matchOutcome, _Serializer._Serialize(nextParticipants), timeout, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_participantQuitInTurnWithOutcome_nextParticipants_turnTimeout_matchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _participantQuitInTurnWithOutcome_nextParticipants_turnTimeout_matchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void ParticipantQuitOutOfTurn(GKTurnBasedMatchOutcome matchOutcome, Action<NSError> completionHandler)
        {
            // Only the outcome and the handler cross to native; no participant or match data is
            // sent for an out-of-turn quit.
            UP_GKTurnBasedMatch_participantQuitOutOfTurnWithOutcome_withCompletionHandler_(Uuid, (int)matchOutcome, completionHandler == null ? "" : _CallbackCache._Add(_participantQuitOutOfTurnWithOutcome_withCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _participantQuitOutOfTurnWithOutcome_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void Rematch(Action<GKTurnBasedMatch, NSError> completionHandler)
        {
            UP_GKTurnBasedMatch_rematchWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_rematchWithCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _rematchWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<GKTurnBasedMatch, NSError> del_ = _callbackGeneric as Action<GKTurnBasedMatch, NSError>;
            // The new match arrives under "match" and is wrapped separately, so the caller
            // receives a wrapper distinct from the one Rematch was called on.
            GKTurnBasedMatch arg_match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_match, arg_error);
            return null;
        }

        public virtual void Remove(Action<NSError> completionHandler)
        {
            // Sends only this match's handle and the handler identifier.
            UP_GKTurnBasedMatch_removeWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_removeWithCompletionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _removeWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void SaveCurrentTurn(NSData matchData, Action<NSError> completionHandler)
        {
            // Same argument layout as the two-argument EndMatchInTurn: the match handle, the data
            // handle or "", then the handler identifier.
            UP_GKTurnBasedMatch_saveCurrentTurnWithMatchData_completionHandler_(Uuid, matchData == null ? "" : matchData.Uuid, completionHandler == null ? "" : _CallbackCache._Add(_saveCurrentTurnWithMatchData_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _saveCurrentTurnWithMatchData_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void SaveMergedMatchData(NSData matchData, object[] exchanges, Action<NSError> completionHandler)
        {
            // The resolved exchanges array is serialized alongside the data handle. The exchanges
            // parameter shadows the exchanges property inside this method.
            UP_GKTurnBasedMatch_saveMergedMatchData_withResolvedExchanges_completionHandler_(Uuid, matchData == null ? "" : matchData.Uuid, _Serializer._Serialize(exchanges), completionHandler == null ? "" : _CallbackCache._Add(_saveMergedMatchData_withResolvedExchanges_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _saveMergedMatchData_withResolvedExchanges_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void SendExchangeToParticipants(object[] participants, NSData data, string key, object[] arguments, double timeout, Action<GKTurnBasedExchange, NSError> completionHandler)
        {
            // key is passed as is, and a null key marshals as a null pointer, whereas data and the
            // handler fall back to "". Both arrays go through _Serializer and timeout is forwarded
            // unchanged.
            UP_GKTurnBasedMatch_sendExchangeToParticipants_data_localizableMessageKey_arguments_timeout_completionHandler_(Uuid, _Serializer._Serialize(participants), data == null ? "" : data.Uuid, key, _Serializer._Serialize(arguments), timeout, completionHandler == null ? "" : _CallbackCache._Add(_sendExchangeToParticipants_data_localizableMessageKey_arguments_timeout_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _sendExchangeToParticipants_data_localizableMessageKey_arguments_timeout_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<GKTurnBasedExchange, NSError> del_ = _callbackGeneric as Action<GKTurnBasedExchange, NSError>;
            // This trampoline reads the "exchange" key, not "match", and wraps the value as a
            // GKTurnBasedExchange.
            GKTurnBasedExchange arg_exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_exchange, arg_error);
            return null;
        }

        public virtual void SendReminderToParticipants(object[] participants, string key, object[] arguments, Action<NSError> completionHandler)
        {
            // Same argument pattern as SendExchangeToParticipants, but with no data or timeout:
            // participants and arguments are serialized, and key is sent raw.
            UP_GKTurnBasedMatch_sendReminderToParticipants_localizableMessageKey_arguments_completionHandler_(Uuid, _Serializer._Serialize(participants), key, _Serializer._Serialize(arguments), completionHandler == null ? "" : _CallbackCache._Add(_sendReminderToParticipants_localizableMessageKey_arguments_completionHandler__completionHandler_callback, completionHandler, this));
        }

        private static object _sendReminderToParticipants_localizableMessageKey_arguments_completionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            Action<NSError> del_ = _callbackGeneric as Action<NSError>;
            NSError arg_error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
            del_(arg_error);
            return null;
        }

        public virtual void SetLocalizableMessage(string key, object[] arguments)
        {
            // Takes no completion handler, so no callback entry is registered and no result or
            // error comes back through this call.
            UP_GKTurnBasedMatch_setLocalizableMessageWithKey_arguments_(Uuid, key, _Serializer._Serialize(arguments));
        }
    }
}
