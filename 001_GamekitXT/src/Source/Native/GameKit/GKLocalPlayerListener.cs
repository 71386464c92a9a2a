using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.GameKit
{
  /// <summary>
  /// 
  /// 
  /// [baseType (iOS)]: NSObject
  /// [conformsTo (iOS)]: GKLocalPlayerListener
  /// </summary>
  /// <remarks>
  /// **API Bindings Documentation**<br>
  /// 
  /// iOS 9.3
  /// <list type="bullet">
  /// <item><description>
  /// <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html</a>
  /// </description></item>
  /// </list>
  /// </remarks>
  public class GKLocalPlayerListener : _IosBaseDelegate
  {
    /// <summary>
    /// One field per protocol method. Each holds the delegate bound to this instance's override and
    /// stays null when that method is not overridden.
    /// </summary>
    private Action<GKPlayer, System.Object[]> _player_didRequestMatchWithPlayers__handler_ref;
    private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeCancellation_forMatch__handler_ref;
    private Action<GKPlayer, System.Object[], GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref;
    private Action<GKPlayer, GKTurnBasedMatch> _player_matchEnded__handler_ref;
    private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeRequest_forMatch__handler_ref;
    private Action<GKPlayer, GKTurnBasedMatch, bool> _player_receivedTurnEventForMatch_didBecomeActive__handler_ref;
    private Action<GKPlayer, GKChallenge> _player_didReceiveChallenge__handler_ref;
    private Action<GKPlayer, GKChallenge> _player_wantsToPlayChallenge__handler_ref;
    private Action<GKPlayer, GKChallenge, GKPlayer> _player_didCompleteChallenge_issuedByFriend__handler_ref;
    private Action<GKPlayer, GKChallenge, GKPlayer> _player_issuedChallengeWasCompleted_byFriend__handler_ref;
    private Action<GKPlayer, GKInvite> _player_didAcceptInvite__handler_ref;
    
    #region Default constructor and constructor helpers
    /// <summary>
    /// The default constructor binds to the native class named "UP_GKLocalPlayerListener".
    /// </summary>
    public GKLocalPlayerListener() : base(_IosBaseClass._newHelper, "UP_GKLocalPlayerListener") {}
    
    /// <summary>
    /// Lets a subclass bind to a different native class name while keeping the override detection
    /// in _InitImplementedMethods.
    /// </summary>
    protected GKLocalPlayerListener(_NewHelper helper, string className) : base(helper, className) {}
    #endregion
    
    // Touch _GameKitInit so that its static initialization runs
    static GKLocalPlayerListener() {
      if (_GameKitInit._initialized) {}
    }
    
    /// <summary>
    /// Registers native handlers only for the protocol methods a subclass actually overrides.
    /// Binding a virtual method to a delegate selects the most derived override, and that
    /// override's Method.DeclaringType is the subclass. A mismatch with GKLocalPlayerListener
    /// therefore means the method is overridden. A plain GKLocalPlayerListener instance overrides
    /// nothing and registers nothing.
    /// </summary>
    protected override void _InitImplementedMethods() {
      // Base registration runs first, before this class adds its own optionals.
      base._InitImplementedMethods();
      Type subclassType = typeof(GKLocalPlayerListener);
      // Holds Objective-C selector names written in full form, with one colon per argument.
      List<string> methodsToSetHandlerFor = new List<string>();
      // The explicit Action cast must match the method's signature exactly. Changing a method's
      // parameters means changing this cast, the _ref field, the handler property and the
      // trampoline together.
      if (((Action<GKPlayer, System.Object[]>) DidRequestMatchWithPlayers).Method.DeclaringType != subclassType) {
        // The bound delegate is kept in a field of this instance as well as being passed through
        // the handler setter.
        _player_didRequestMatchWithPlayers__handler_ref = DidRequestMatchWithPlayers;
        // Each handler is installed before its selector is listed. By the time the list is sent,
        // every listed selector already has a callback registered.
        _player_didRequestMatchWithPlayers__handler = _player_didRequestMatchWithPlayers__handler_ref; methodsToSetHandlerFor.Add("player:didRequestMatchWithPlayers:");
      }
      if (((Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>) ReceivedExchangeCancellation).Method.DeclaringType != subclassType) {
        _player_receivedExchangeCancellation_forMatch__handler_ref = ReceivedExchangeCancellation;
        _player_receivedExchangeCancellation_forMatch__handler = _player_receivedExchangeCancellation_forMatch__handler_ref; methodsToSetHandlerFor.Add("player:receivedExchangeCancellation:forMatch:");
      }
      if (((Action<GKPlayer, System.Object[], GKTurnBasedExchange, GKTurnBasedMatch>) ReceivedExchangeReplies).Method.DeclaringType != subclassType) {
        _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref = ReceivedExchangeReplies;
        _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler = _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref; methodsToSetHandlerFor.Add("player:receivedExchangeReplies:forCompletedExchange:forMatch:");
      }
      if (((Action<GKPlayer, GKTurnBasedMatch>) Ended).Method.DeclaringType != subclassType) {
        _player_matchEnded__handler_ref = Ended;
        _player_matchEnded__handler = _player_matchEnded__handler_ref; methodsToSetHandlerFor.Add("player:matchEnded:");
      }
      if (((Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>) ReceivedExchangeRequest).Method.DeclaringType != subclassType) {
        _player_receivedExchangeRequest_forMatch__handler_ref = ReceivedExchangeRequest;
        _player_receivedExchangeRequest_forMatch__handler = _player_receivedExchangeRequest_forMatch__handler_ref; methodsToSetHandlerFor.Add("player:receivedExchangeRequest:forMatch:");
      }
      if (((Action<GKPlayer, GKTurnBasedMatch, System.Boolean>) ReceivedTurnEvent).Method.DeclaringType != subclassType) {
        _player_receivedTurnEventForMatch_didBecomeActive__handler_ref = ReceivedTurnEvent;
        _player_receivedTurnEventForMatch_didBecomeActive__handler = _player_receivedTurnEventForMatch_didBecomeActive__handler_ref; methodsToSetHandlerFor.Add("player:receivedTurnEventForMatch:didBecomeActive:");
      }
      if (((Action<GKPlayer, GKChallenge>) DidReceive).Method.DeclaringType != subclassType) {
        _player_didReceiveChallenge__handler_ref = DidReceive;
        _player_didReceiveChallenge__handler = _player_didReceiveChallenge__handler_ref; methodsToSetHandlerFor.Add("player:didReceiveChallenge:");
      }
      if (((Action<GKPlayer, GKChallenge>) WantsToPlay).Method.DeclaringType != subclassType) {
        _player_wantsToPlayChallenge__handler_ref = WantsToPlay;
        _player_wantsToPlayChallenge__handler = _player_wantsToPlayChallenge__handler_ref; methodsToSetHandlerFor.Add("player:wantsToPlayChallenge:");
      }
      if (((Action<GKPlayer, GKChallenge, GKPlayer>) DidComplete).Method.DeclaringType != subclassType) {
        _player_didCompleteChallenge_issuedByFriend__handler_ref = DidComplete;
        _player_didCompleteChallenge_issuedByFriend__handler = _player_didCompleteChallenge_issuedByFriend__handler_ref; methodsToSetHandlerFor.Add("player:didCompleteChallenge:issuedByFriend:");
      }
      if (((Action<GKPlayer, GKChallenge, GKPlayer>) IssuedChallengeWasCompleted).Method.DeclaringType != subclassType) {
        _player_issuedChallengeWasCompleted_byFriend__handler_ref = IssuedChallengeWasCompleted;
        _player_issuedChallengeWasCompleted_byFriend__handler = _player_issuedChallengeWasCompleted_byFriend__handler_ref; methodsToSetHandlerFor.Add("player:issuedChallengeWasCompleted:byFriend:");
      }
      if (((Action<GKPlayer, GKInvite>) DidAccept).Method.DeclaringType != subclassType) {
        _player_didAcceptInvite__handler_ref = DidAccept;
        _player_didAcceptInvite__handler = _player_didAcceptInvite__handler_ref; methodsToSetHandlerFor.Add("player:didAcceptInvite:");
      }
      // With no overrides, the native call is skipped entirely.
      if (methodsToSetHandlerFor.Count > 0) {
        // All selector names go to the native side in one serialized list, after every handler has
        // been set.
        UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(methodsToSetHandlerFor));
      }
    }
    
    /// <summary>
    /// Called when a player chooses to invite as many additional players as they want for a match when using a passed-in real-time match controller. You can then send necessary information to the players with this void. Your game must provide the interface for the player sending the invitations; this void gets called only when the invitations have been sent. Pay close attention to the second parameter - the players array given to you only includes the new players - you must have access to the original players used to create the match to send them information, etc.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:didRequestMatchWithPlayers:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="playerIDsToInvite">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Classes/NSArray_Class/index.html">https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Classes/NSArray_Class/index.html</a><br>
    ///         Immutable typed (NSString) array - C# type: <i>System.String[]</i>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void DidRequestMatchWithPlayers(GKPlayer player, System.Object[] playerIDsToInvite) {}
    /// <summary>
    /// Write-only. Null is sent as an empty string. Otherwise the static trampoline and the
    /// instance delegate are stored together in _CallbackCache, and the key string it returns goes
    /// to the native setter.
    /// </summary>
    private Action<GKPlayer, System.Object[]> _player_didRequestMatchWithPlayers__handler {
      set {
        UP_GKLocalPlayerListener_set__player_didRequestMatchWithPlayers__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didRequestMatchWithPlayers__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_didRequestMatchWithPlayers__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_didRequestMatchWithPlayers__handler(string objUuid, string value);
    /// <summary>
    /// Trampoline called with the cached delegate and an argument dictionary keyed by the
    /// Objective-C parameter names. A missing key throws KeyNotFoundException from the indexer.
    /// </summary>
    private static object _set__player_didRequestMatchWithPlayers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      // If the cached delegate has another type, the as cast yields null and the call below throws
      // NullReferenceException.
      Action<GKPlayer, System.Object[]> _callback = _callbackGeneric as Action<GKPlayer, System.Object[]>;
      // Object arguments arrive as uuid strings and are resolved through _ObjectCache. A value
      // that is not a string becomes null before the lookup.
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      // Array arguments arrive serialized. If the result is not an object array, the argument
      // becomes null rather than throwing.
      var _playerIDsToInvite = _Serializer._Deserialize(args["playerIDsToInvite"]) as System.Object[];
      _callback(_player, _playerIDsToInvite);
      // Protocol methods return void, so every trampoline returns null.
      return null;
    }
    
    /// <summary>
    /// Called when the other player(s) if any refuse or cancel the exchange.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:receivedExchangeCancellation:forMatch:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="exchange">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="match">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void ReceivedExchangeCancellation(GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
    /// <summary>
    /// Same write-only pattern as the other handler setters, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeCancellation_forMatch__handler {
      set {
        UP_GKLocalPlayerListener_set__player_receivedExchangeCancellation_forMatch__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeCancellation_forMatch__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_receivedExchangeCancellation_forMatch__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeCancellation_forMatch__handler(string objUuid, string value);
    /// <summary>
    /// Reads the keys "player", "exchange" and "match", each a uuid resolved through _ObjectCache.
    /// </summary>
    private static object _set__player_receivedExchangeCancellation_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
      var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
      _callback(_player, _exchange, _match);
      return null;
    }
    
    /// <summary>
    /// Called when the exchange data is received by one or more participants and the exchange is considered complete. Removes the exchange from the match.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:receivedExchangeReplies:forCompletedExchange:forMatch:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="replies">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Classes/NSArray_Class/index.html">https://developer.apple.com/library/ios/documentation/Cocoa/Reference/Foundation/Classes/NSArray_Class/index.html</a><br>
    ///         Immutable typed (GKTurnBasedExchangeReply) array - C# type: <i>TELREVIK.iOS.Native.GameKit.GKTurnBasedExchangeReply[]</i>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="exchange">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="match">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void ReceivedExchangeReplies(GKPlayer player, System.Object[] replies, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, System.Object[], GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler {
      set {
        UP_GKLocalPlayerListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(string objUuid, string value);
    /// <summary>
    /// Reads "player", "replies", "exchange" and "match". Only replies is deserialized; the others
    /// are uuids.
    /// </summary>
    private static object _set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, System.Object[], GKTurnBasedExchange, GKTurnBasedMatch> _callback = _callbackGeneric as Action<GKPlayer, System.Object[], GKTurnBasedExchange, GKTurnBasedMatch>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      // Replies become null if they do not deserialize to an object array.
      var _replies = _Serializer._Deserialize(args["replies"]) as System.Object[];
      var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
      var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
      _callback(_player, _replies, _exchange, _match);
      return null;
    }
    
    /// <summary>
    /// Called when the match has ended. Match data cannot be changed at this point.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:matchEnded:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="match">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void Ended(GKPlayer player, GKTurnBasedMatch match) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKTurnBasedMatch> _player_matchEnded__handler {
      set {
        UP_GKLocalPlayerListener_set__player_matchEnded__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_matchEnded__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_matchEnded__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_matchEnded__handler(string objUuid, string value);
    /// <summary>
    /// Reads the keys "player" and "match".
    /// </summary>
    private static object _set__player_matchEnded__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKTurnBasedMatch> _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedMatch>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
      _callback(_player, _match);
      return null;
    }
    
    /// <summary>
    /// Called when a request for player to exchange is received. Local client needs to respond to exchange by calling -sendExchangeReplies:customInfo:completionHandler: or -sendExchangeCancellation:
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:receivedExchangeRequest:forMatch:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="exchange">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedExchange_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="match">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void ReceivedExchangeRequest(GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeRequest_forMatch__handler {
      set {
        UP_GKLocalPlayerListener_set__player_receivedExchangeRequest_forMatch__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeRequest_forMatch__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_receivedExchangeRequest_forMatch__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeRequest_forMatch__handler(string objUuid, string value);
    /// <summary>
    /// Reads "player", "exchange" and "match". The key order mirrors the cancellation trampoline,
    /// but the two are registered under different selectors.
    /// </summary>
    private static object _set__player_receivedExchangeRequest_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
      var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
      _callback(_player, _exchange, _match);
      return null;
    }
    
    /// <summary>
    /// Called when a turn event, such as a turn timeout, is received. If didBecomeActive is YES then it is the local players turn.
    /// If inviter quit at start, didBecomeActive will be YES for the next player
    /// If inviter quit in the middle of the match, nextPlayer will become active.
    /// If another player quits, current player will remain the same.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:receivedTurnEventForMatch:didBecomeActive:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="match">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKTurnBasedMatch_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="didBecomeActive">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/MacOSX/Conceptual/BPInternational/InternationalizingCode/InternationalizingCode.html#//apple_ref/doc/uid/20002143-SW20">https://developer.apple.com/library/ios/documentation/MacOSX/Conceptual/BPInternational/InternationalizingCode/InternationalizingCode.html#//apple_ref/doc/uid/20002143-SW20</a><br>
    ///         Objective-C "YES"/"NO" value - C# type: <i>System.Boolean</i>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void ReceivedTurnEvent(GKPlayer player, GKTurnBasedMatch match, bool didBecomeActive) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKTurnBasedMatch, bool> _player_receivedTurnEventForMatch_didBecomeActive__handler {
      set {
        UP_GKLocalPlayerListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(string objUuid, string value);
    /// <summary>
    /// Reads "player" and "match" as uuids and "didBecomeActive" as a plain value.
    /// </summary>
    private static object _set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKTurnBasedMatch, bool> _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedMatch, bool>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
      // Convert.ChangeType accepts a bool, a number (nonzero gives true) or a "True"/"False"
      // string in any case. Any other string throws FormatException. A null value throws
      // InvalidCastException because bool is a value type.
      var _didBecomeActive = (bool) Convert.ChangeType(args["didBecomeActive"], typeof(bool));
      _callback(_player, _match, _didBecomeActive);
      return null;
    }
    
    /// <summary>
    /// received a challenge, but has not yet viewed it. WantsToPlayChallenge called when player views challenge
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:didReceiveChallenge:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="challenge">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void DidReceive(GKPlayer player, GKChallenge challenge) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKChallenge> _player_didReceiveChallenge__handler {
      set {
        UP_GKLocalPlayerListener_set__player_didReceiveChallenge__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didReceiveChallenge__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_didReceiveChallenge__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_didReceiveChallenge__handler(string objUuid, string value);
    /// <summary>
    /// Reads the keys "player" and "challenge".
    /// </summary>
    private static object _set__player_didReceiveChallenge__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKChallenge> _callback = _callbackGeneric as Action<GKPlayer, GKChallenge>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as string) as GKChallenge;
      _callback(_player, _challenge);
      return null;
    }
    
    /// <summary>
    /// user No longer sees challenge alert, player should now play game
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:wantsToPlayChallenge:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="challenge">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void WantsToPlay(GKPlayer player, GKChallenge challenge) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKChallenge> _player_wantsToPlayChallenge__handler {
      set {
        UP_GKLocalPlayerListener_set__player_wantsToPlayChallenge__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_wantsToPlayChallenge__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_wantsToPlayChallenge__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_wantsToPlayChallenge__handler(string objUuid, string value);
    /// <summary>
    /// Shares its argument keys with the didReceiveChallenge trampoline, but is registered under
    /// its own selector.
    /// </summary>
    private static object _set__player_wantsToPlayChallenge__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKChallenge> _callback = _callbackGeneric as Action<GKPlayer, GKChallenge>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as string) as GKChallenge;
      _callback(_player, _challenge);
      return null;
    }
    
    /// <summary>
    /// A challenge you receoved when you raised the challenge was completed - if score is higher/lower call your implemetation of +challengeApperedAsExpected:
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:didCompleteChallenge:issuedByFriend:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="challenge">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="friendPlayer">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void DidComplete(GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKChallenge, GKPlayer> _player_didCompleteChallenge_issuedByFriend__handler {
      set {
        UP_GKLocalPlayerListener_set__player_didCompleteChallenge_issuedByFriend__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didCompleteChallenge_issuedByFriend__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_didCompleteChallenge_issuedByFriend__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_didCompleteChallenge_issuedByFriend__handler(string objUuid, string value);
    /// <summary>
    /// Reads "player", "challenge" and "friendPlayer".
    /// </summary>
    private static object _set__player_didCompleteChallenge_issuedByFriend__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKChallenge, GKPlayer> _callback = _callbackGeneric as Action<GKPlayer, GKChallenge, GKPlayer>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as string) as GKChallenge;
      // friendPlayer is resolved as a GKPlayer through the same cache as player.
      var _friendPlayer = _ObjectCache._Create(typeof(GKPlayer), args["friendPlayer"] as string) as GKPlayer;
      _callback(_player, _challenge, _friendPlayer);
      return null;
    }
    
    /// <summary>
    /// A challenge you issued to a friend was completed - you can choose to give reward. 
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:issuedChallengeWasCompleted:byFriend:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="challenge">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKChallenge_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="friendPlayer">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void IssuedChallengeWasCompleted(GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKChallenge, GKPlayer> _player_issuedChallengeWasCompleted_byFriend__handler {
      set {
        UP_GKLocalPlayerListener_set__player_issuedChallengeWasCompleted_byFriend__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_issuedChallengeWasCompleted_byFriend__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_issuedChallengeWasCompleted_byFriend__handler(string objUuid, string value);
    /// <summary>
    /// Same argument keys as the didCompleteChallenge trampoline, but a separate selector and
    /// handler slot.
    /// </summary>
    private static object _set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKChallenge, GKPlayer> _callback = _callbackGeneric as Action<GKPlayer, GKChallenge, GKPlayer>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as string) as GKChallenge;
      var _friendPlayer = _ObjectCache._Create(typeof(GKPlayer), args["friendPlayer"] as string) as GKPlayer;
      _callback(_player, _challenge, _friendPlayer);
      return null;
    }
    
    /// <summary>
    /// Called when your game should launch, having accepted an invite already. Shows friends list, P2P match creation, then this void. Recall that you must refresh the local player's friends list after this method is called.
    /// 
    /// iOS 6.0+
    /// </summary>
    /// <seealso cref="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKLocalPlayerListener_Protocol/index.html#//apple_ref/occ/intfm/GKLocalPlayerListener/player:didAcceptInvite:"/>
    /// <param name="player">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKPlayer_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    /// <param name="invite">[type (iOS)]:
    /// <ul>
    ///     <li><description>
    ///         <a href="https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKInvite_Class/index.html">https://developer.apple.com/library/ios/documentation/GameKit/Reference/GKInvite_Class/index.html</a>
    ///     </description></li>
    /// </ul>
    /// </param>
    public virtual void DidAccept(GKPlayer player, GKInvite invite) {}
    /// <summary>
    /// Same write-only pattern, with null clearing the native handler.
    /// </summary>
    private Action<GKPlayer, GKInvite> _player_didAcceptInvite__handler {
      set {
        UP_GKLocalPlayerListener_set__player_didAcceptInvite__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didAcceptInvite__handler_value_callback, value, this));
      }
    }
    [DllImport("__Internal", EntryPoint = "UP_GKLocalPlayerListener_set__player_didAcceptInvite__handler")]
    protected static extern void UP_GKLocalPlayerListener_set__player_didAcceptInvite__handler(string objUuid, string value);
    /// <summary>
    /// Reads the keys "player" and "invite".
    /// </summary>
    private static object _set__player_didAcceptInvite__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
      Action<GKPlayer, GKInvite> _callback = _callbackGeneric as Action<GKPlayer, GKInvite>;
      var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
      var _invite = _ObjectCache._Create(typeof(GKInvite), args["invite"] as string) as GKInvite;
      _callback(_player, _invite);
      return null;
    }
  }
}
