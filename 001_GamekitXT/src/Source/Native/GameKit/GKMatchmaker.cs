/*
 * Wraps the native GameKit matchmaker for managed code. Each wrapper holds a uuid string naming a
 * native object, and each method forwards to a statically linked native entry point
 * ("__Internal"), passing that uuid plus the uuids of any object arguments, with "" standing for a
 * null argument. No managed delegate is passed to native code directly; each is stored through
 * _CallbackCache._Add together with a static translator, and only the returned string crosses
 * over. When native code fires the callback, the translator gets back the stored delegate and a
 * string-keyed argument dictionary, rebuilds wrappers from uuid strings through _ObjectCache,
 * deserializes arrays and converts primitives before invoking the delegate, so asynchronous
 * results reach the caller only this way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	///  The <see href="http://developer.apple.com/library/ios/documentation/GameKit/Reference/GKMatchmaker_Ref/Reference/Reference.html#//apple_ref/occ/cl/GKMatchmaker">GKMatchmaker</see>
	/// </summary>
	public class GKMatchmaker : NSObject
	{
		/// <summary>
		/// Every entry point takes the receiver's uuid first; object parameters are uuid strings
		/// and callback parameters are the string tokens produced by _CallbackCache._Add.
		/// </summary>
		[DllImport ("__Internal")]protected static extern string UP_GKMatchmaker_sharedMatchmaker();
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_set_inviteHandler(string objUuid, string value);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_addPlayersToMatch_matchRequest_completionHandler_(string objUuid, string match, string matchRequest, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_cancel(string objUuid);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_cancelInviteToPlayer_(string objUuid, string playerID);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_(string objUuid, string request, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_findPlayersForHostedMatchRequest_withCompletionHandler_(string objUuid, string request, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_finishMatchmakingForMatch_(string objUuid, string match);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_matchForInvite_completionHandler_(string objUuid, string invite, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_queryActivityWithCompletionHandler_(string objUuid, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_queryPlayerGroupActivity_withCompletionHandler_(string objUuid, uint playerGroup, string completionHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_startBrowsingForNearbyPlayersWithReachableHandler_(string objUuid, string reachableHandler);
		[DllImport ("__Internal")]protected static extern void UP_GKMatchmaker_stopBrowsingForNearbyPlayers(string objUuid);

		/// <summary>
		/// Builds a wrapper without binding it to any native object; the caller or a subclass must
		/// call _Init before the instance is used.
		/// </summary>
		public GKMatchmaker (_IosBaseClass._NewHelper helper) : base (helper) {}
		/// <summary>
		/// Binds the wrapper to an existing native object identified by uuid, for example one
		/// returned by a native call.
		/// </summary>
		public GKMatchmaker (_IosBaseClass._NewHelper helper, string uuid) : base (helper) { _Init ("GKMatchmaker", uuid); }
		/// <summary>
		/// Allocates and initializes a fresh native object.
		/// </summary>
		public GKMatchmaker () : base (_IosBaseClass._newHelper) {
			var objUuid = UP_NSObject_alloc_init ("GKMatchmaker");
			// A null or empty uuid means native allocation produced nothing, so _Init is skipped.
			if (objUuid != null && objUuid.Length > 0) {
				_Init ("GKMatchmaker", objUuid);
			} else {
				// Leaving _uuid null marks the wrapper as unbound, so later calls forward a null
				// receiver uuid.
				_uuid = null;
			}
		}
		/// <summary>
		/// Reading the static field forces the runtime to initialize _GameKitInit before any member
		/// of this class runs; the empty if body exists only to keep that read.
		/// </summary>
		static GKMatchmaker() { if (_GameKitInit._initialized) {} }

		public static bool InstancesRespondToSelector( string selectorName ) {
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKMatchmaker", selectorName);
		}
		/// <summary>
		/// Probing for "init" reports whether the native class is available at runtime; false means
		/// the other calls here have no native class behind them.
		/// </summary>
		public static bool ClassExists { get { return InstancesRespondToSelector ("init"); } }


		/// <summary>
		/// Returns a wrapper for the native shared instance; the cast yields null if _ObjectCache
		/// hands back something that is not a GKMatchmaker.
		/// </summary>
		public static GKMatchmaker SharedMatchmaker() {
			var uuid = UP_GKMatchmaker_sharedMatchmaker ();
			return _ObjectCache._Create (typeof(GKMatchmaker), uuid) as GKMatchmaker;
		}
		/// <summary>
		/// Set-only, because only a token crosses to native code and the handler cannot be read
		/// back; assigning null sends "" to clear the native handler.
		/// </summary>
		public virtual Action<GKInvite, object[]> inviteHandler {
			set { UP_GKMatchmaker_set_inviteHandler(this.Uuid, (value == null ? "" : _CallbackCache._Add(_set_inviteHandler_value_callback, value, this))); }
		}
		/// <summary>
		/// Called for each invite the native side reports; the dictionary must contain both
		/// "acceptedInvite" and "playerIDsToInvite" or the indexer throws KeyNotFoundException.
		/// </summary>
		private static object _set_inviteHandler_value_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<GKInvite, object[]>;
			// The invite arrives as a uuid string and is turned back into a GKInvite wrapper.
			var acceptedInvite = _ObjectCache._Create (typeof(GKInvite), args["acceptedInvite"] as string) as GKInvite;
			// The player ID list arrives serialized; the as-cast gives null if it does not
			// deserialize to an object array.
			var playerIDsToInvite = _Serializer._Deserialize (args["playerIDsToInvite"]) as object[];
			callbackSpecific( acceptedInvite, playerIDsToInvite );
			return null;
		}
		/// <summary>
		/// Asks the native matchmaker to fill a running match from matchRequest; completionHandler
		/// receives only the error.
		/// </summary>
		public virtual void AddPlayersToMatch(GKMatch match, GKMatchRequest matchRequest, Action<NSError> completionHandler) {
			UP_GKMatchmaker_addPlayersToMatch_matchRequest_completionHandler_(this.Uuid, (match == null ? "" : match.Uuid), (matchRequest == null ? "" : matchRequest.Uuid), (completionHandler == null ? "" : _CallbackCache._Add(_addPlayersToMatch_matchRequest_completionHandler__completionHandler_callback, completionHandler, this)));
		}
		/// <summary>
		/// Translator for AddPlayersToMatch; it always returns null because the native side expects
		/// no result.
		/// </summary>
		private static object _addPlayersToMatch_matchRequest_completionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<NSError>;
			// The error is rebuilt from its uuid string the same way as any other native object.
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( error );
			return null;
		}
		/// <summary>
		/// Forwards the cancel to the native matchmaker; registered handlers stay in the callback
		/// cache.
		/// </summary>
		public virtual void Cancel() {
			UP_GKMatchmaker_cancel(this.Uuid);
		}
		/// <summary>
		/// Passes the player ID string unchanged, including null.
		/// </summary>
		public virtual void CancelInviteToPlayer(string playerID) {
			UP_GKMatchmaker_cancelInviteToPlayer_(this.Uuid, playerID);
		}
		/// <summary>
		/// A null request is sent as "" and a null handler as "", so the call still goes through
		/// with no callback registered.
		/// </summary>
		public virtual void FindMatch(GKMatchRequest request, Action<GKMatch, NSError> completionHandler) {
			UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_(this.Uuid, (request == null ? "" : request.Uuid), (completionHandler == null ? "" : _CallbackCache._Add(_findMatchForRequest_withCompletionHandler__completionHandler_callback, completionHandler, this)));
		}
		/// <summary>
		/// Receives both "match" and "error"; each is rebuilt from its uuid and both keys must be
		/// present.
		/// </summary>
		private static object _findMatchForRequest_withCompletionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<GKMatch, NSError>;
			var match = _ObjectCache._Create (typeof(GKMatch), args["match"] as string) as GKMatch;
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( match, error );
			return null;
		}
		/// <summary>
		/// Hosted variant: the result is a list of player IDs instead of a match object.
		/// </summary>
		public virtual void FindPlayers(GKMatchRequest request, Action<object[], NSError> completionHandler) {
			UP_GKMatchmaker_findPlayersForHostedMatchRequest_withCompletionHandler_(this.Uuid, (request == null ? "" : request.Uuid), (completionHandler == null ? "" : _CallbackCache._Add(_findPlayersForHostedMatchRequest_withCompletionHandler__completionHandler_callback, completionHandler, this)));
		}
		/// <summary>
		/// Here the "playerIDs" entry goes through _Serializer, not _ObjectCache, because it holds
		/// a serialized array and not a single uuid.
		/// </summary>
		private static object _findPlayersForHostedMatchRequest_withCompletionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<object[], NSError>;
			var playerIDs = _Serializer._Deserialize (args["playerIDs"]) as object[];
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( playerIDs, error );
			return null;
		}
		/// <summary>
		/// Forwards to the native finishMatchmakingForMatch selector with the match's uuid.
		/// </summary>
		public virtual void FinishMatchmaking(GKMatch match) {
			UP_GKMatchmaker_finishMatchmakingForMatch_(this.Uuid, (match == null ? "" : match.Uuid));
		}
		/// <summary>
		/// Resolves an invite (for example the one given to inviteHandler) into a match through the
		/// callback.
		/// </summary>
		public virtual void Match(GKInvite invite, Action<GKMatch, NSError> completionHandler) {
			UP_GKMatchmaker_matchForInvite_completionHandler_(this.Uuid, (invite == null ? "" : invite.Uuid), (completionHandler == null ? "" : _CallbackCache._Add(_matchForInvite_completionHandler__completionHandler_callback, completionHandler, this)));
		}
		private static object _matchForInvite_completionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<GKMatch, NSError>;
			var match = _ObjectCache._Create (typeof(GKMatch), args["match"] as string) as GKMatch;
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( match, error );
			return null;
		}
		/// <summary>
		/// Asks native code for an activity count, which is delivered asynchronously as an int.
		/// </summary>
		public virtual void QueryActivity(Action<int, NSError> completionHandler) {
			UP_GKMatchmaker_queryActivityWithCompletionHandler_(this.Uuid, (completionHandler == null ? "" : _CallbackCache._Add(_queryActivityWithCompletionHandler__completionHandler_callback, completionHandler, this)));
		}
		private static object _queryActivityWithCompletionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<int, NSError>;
			// Convert.ChangeType accepts any IConvertible value, e.g. a long 3 becomes int 3; a
			// value outside int range throws OverflowException and a missing key throws
			// KeyNotFoundException.
			var activity = (int) Convert.ChangeType (args["activity"], typeof(int));
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( activity, error );
			return null;
		}
		/// <summary>
		/// playerGroup goes across as a raw uint with no conversion or range check.
		/// </summary>
		public virtual void QueryPlayerGroupActivity(uint playerGroup, Action<int, NSError> completionHandler) {
			UP_GKMatchmaker_queryPlayerGroupActivity_withCompletionHandler_(this.Uuid, playerGroup, (completionHandler == null ? "" : _CallbackCache._Add(_queryPlayerGroupActivity_withCompletionHandler__completionHandler_callback, completionHandler, this)));
		}
		private static object _queryPlayerGroupActivity_withCompletionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<int, NSError>;
			// Same conversion as QueryActivity, so the same exceptions apply to a bad "activity"
			// value.
			var activity = (int) Convert.ChangeType (args["activity"], typeof(int));
			var error = _ObjectCache._Create (typeof(NSError), args["error"] as string) as NSError;
			callbackSpecific( activity, error );
			return null;
		}
		/// <summary>
		/// The handler stays registered and can fire once per reachability change until
		/// StopBrowsing is called.
		/// </summary>
		public virtual void StartBrowsing(Action<string, bool> reachableHandler) {
			UP_GKMatchmaker_startBrowsingForNearbyPlayersWithReachableHandler_(this.Uuid, (reachableHandler == null ? "" : _CallbackCache._Add(_startBrowsingForNearbyPlayersWithReachableHandler__reachableHandler_callback, reachableHandler, this)));
		}
		private static object _startBrowsingForNearbyPlayersWithReachableHandler__reachableHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args ) {
			var callbackSpecific = _callbackGeneric as Action<string, bool>;
			var playerID = args["playerID"] as string;
			// Convert.ChangeType maps numeric values to bool by nonzero test, so 1 becomes true
			// and 0 false.
			var reachable = (bool) Convert.ChangeType (args["reachable"], typeof(bool));
			callbackSpecific( playerID, reachable );
			return null;
		}
		/// <summary>
		/// Forwards the stop to native code; the reachable handler's cache entry is not removed
		/// here.
		/// </summary>
		public virtual void StopBrowsing() {
			UP_GKMatchmaker_stopBrowsingForNearbyPlayers(this.Uuid);
		}
	}
}
