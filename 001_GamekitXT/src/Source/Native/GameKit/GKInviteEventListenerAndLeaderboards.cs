/*
 * Wraps native iOS GameKit invite-listener, leaderboard and leaderboard-set objects for managed
 * callers. Each wrapper holds a Uuid string naming its native counterpart, and every property and
 * method passes that Uuid to an "__Internal" extern function. Asynchronous calls register the
 * caller's delegate in _CallbackCache together with a static translator, then hand native the
 * string that registration returns. When native reports back, the translator turns the argument
 * dictionary into managed values and invokes the delegate: single objects go through
 * _ObjectCache._Create and arrays through _Serializer._Deserialize. The invite listener registers
 * native handlers only for the events a subclass overrides.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native { namespace GameKit {

/// <summary>
/// Subclass this and override DidAccept and/or DidRequestMatchWithPlayers; _InitImplementedMethods
/// detects which of them were overridden and connects only those to native.
/// </summary>
public class GKInviteEventListener: _IosBaseDelegate {
    /// <summary>
    /// The public constructor fixes the native class name "UP_GKInviteEventListener"; the protected
    /// one lets a subclass supply its own helper and class name.
    /// </summary>
    public GKInviteEventListener(): base(_IosBaseClass._newHelper, "UP_GKInviteEventListener") {}
    protected GKInviteEventListener(_IosBaseClass._NewHelper helper, string className): base(helper, className) {}
    
    /// <summary>
    /// Reading _GameKitInit._initialized makes sure that type's static initialization has run
    /// before this class is used; the empty if body does nothing else.
    /// </summary>
    static GKInviteEventListener() {
        if(_GameKitInit._initialized) {
        }
    }

    /// <summary>
    /// Detects overrides by binding each virtual to a delegate on this instance: binding resolves
    /// to the most-derived override, so Method.DeclaringType differs from GKInviteEventListener
    /// exactly when a subclass overrides it. For example, a subclass overriding only DidAccept
    /// yields lOverrides = ["player:didAcceptInvite:"], and only that handler is registered.
    /// </summary>
    protected override void _InitImplementedMethods() {
        base._InitImplementedMethods();

        Type sType = typeof(GKInviteEventListener);
        var lOverrides = new List<string>();

        if(new Action<GKPlayer, GKInvite>(this.DidAccept).Method.DeclaringType != sType) {
            // The delegate is kept in the _ref field first, so a managed reference stays alongside
            // the registration; the write-only property then registers it with native.
            this._player_didAcceptInvite__handler_ref = this.DidAccept;
            this._player_didAcceptInvite__handler = this._player_didAcceptInvite__handler_ref;
            lOverrides.Add("player:didAcceptInvite:");
        }    
        if(new Action<GKPlayer, object[]>(this.DidRequestMatchWithPlayers).Method.DeclaringType != sType) {
            this._player_didRequestMatchWithPlayers__handler_ref = this.DidRequestMatchWithPlayers;
            this._player_didRequestMatchWithPlayers__handler = this._player_didRequestMatchWithPlayers__handler_ref;
            lOverrides.Add("player:didRequestMatchWithPlayers:");
        }
        // With no overrides nothing is sent; otherwise the selector list is serialized and sent
        // with this object's Uuid, so native can tell which optional protocol methods exist.
        if(lOverrides.Count > 0) {
            UP_ProtocolBase_add_optionals(this.Uuid, _Serializer._Serialize(lOverrides));
        }
    }

    /// <summary>
    /// Set only when DidAccept is overridden; stays null otherwise.
    /// </summary>
    private Action<GKPlayer, GKInvite> _player_didAcceptInvite__handler_ref;
    
    [DllImport("__Internal")]
    protected static extern void UP_GKInviteEventListener_set__player_didAcceptInvite__handler(string objUuid, string value);

    /// <summary>
    /// Write-only. A null value sends "" to native, which clears the handler. Otherwise the
    /// delegate is registered in _CallbackCache with its translator and this listener as owner, and
    /// the returned string is sent as the handler token.
    /// </summary>
    private Action<GKPlayer, GKInvite> _player_didAcceptInvite__handler {
        set {
            UP_GKInviteEventListener_set__player_didAcceptInvite__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didAcceptInvite__handler_value_callback, value, this));
        }
    }

    /// <summary>
    /// Translator for accept events: args must hold "player" and "invite" as strings, because the
    /// Dictionary indexer throws KeyNotFoundException on a missing key. Each string is resolved to
    /// a wrapper through _ObjectCache._Create. It returns null because the handler returns nothing.
    /// </summary>
    private static object _set__player_didAcceptInvite__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<GKPlayer, GKInvite> callback = _callbackGeneric as Action<GKPlayer, GKInvite>;
        var player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
        var invite = _ObjectCache._Create(typeof(GKInvite), args["invite"] as string) as GKInvite;
        callback(player, invite);
        return null;
    }
    /// <summary>
    /// The empty default keeps the event unregistered; overriding it is what turns on native
    /// delivery.
    /// </summary>
    public virtual void DidAccept(GKPlayer player, GKInvite invite) {} 
    
    /// <summary>
    /// Set only when DidRequestMatchWithPlayers is overridden.
    /// </summary>
    private Action<GKPlayer, object[]> _player_didRequestMatchWithPlayers__handler_ref;
    
    [DllImport("__Internal")]
    protected static extern void UP_GKInviteEventListener_set__player_didRequestMatchWithPlayers__handler(string objUuid, string value);

    /// <summary>
    /// Same registration scheme as the accept handler: null sends "", otherwise the token from
    /// _CallbackCache is sent.
    /// </summary>
    private Action<GKPlayer, object[]> _player_didRequestMatchWithPlayers__handler {
        set {
            UP_GKInviteEventListener_set__player_didRequestMatchWithPlayers__handler(Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didRequestMatchWithPlayers__handler_value_callback, value, this));
        }
    }

    /// <summary>
    /// Here "playerIDsToInvite" arrives serialized and is deserialized; the as-cast passes null to
    /// the handler when the result is not an object array.
    /// </summary>
    private static object _set__player_didRequestMatchWithPlayers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<GKPlayer, object[]> callback = _callbackGeneric as Action<GKPlayer, object[]>;
        var player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
        var playerIDsToInvite = _Serializer._Deserialize(args["playerIDsToInvite"]) as object[];
        callback(player, playerIDsToInvite);
        return null;
    }
    /// <summary>
    /// Empty default; override it to receive match requests.
    /// </summary>
    public virtual void DidRequestMatchWithPlayers(GKPlayer player, object[] playerIDsToInvite) {} 
}

/// <summary>
/// Leaderboard wrapper: static methods work without a native instance, while instance members use
/// this object's Uuid.
/// </summary>
public class GKLeaderboard: NSObject {

    /// <summary>
    /// Leaves the object without a native counterpart, because it does not call _Init.
    /// </summary>
    public GKLeaderboard(_IosBaseClass._NewHelper helper): base(helper) {}

    /// <summary>
    /// Wraps an existing native object identified by uuid.
    /// </summary>
    public GKLeaderboard(_IosBaseClass._NewHelper helper, string uuid): base(helper){
        this._Init("GKLeaderboard", uuid);
    }
    
    /// <summary>
    /// Allocates and initializes a new native GKLeaderboard; a null or empty uuid leaves _uuid
    /// null, so the wrapper has no native object.
    /// </summary>
    public GKLeaderboard(): base(_IosBaseClass._newHelper) {
        var uuid = UP_NSObject_alloc_init("GKLeaderboard");
        if(uuid != null && uuid.Length != 0) {
            this._Init("GKLeaderboard", uuid);
        } else {
            this._uuid = null;
        }
    }

    static GKLeaderboard() {
        if(_GameKitInit._initialized) {
        }
    }

    /// <summary>
    /// Asks native whether instances of the native class respond to selectorName; ClassExists uses
    /// "init" as its probe.
    /// </summary>
    public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("GKLeaderboard", selectorName); }

    public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
    
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_loadCategoriesWithCompletionHandler_(string completionHandler);
    /// <summary>
    /// Static call with no instance, so the callback is registered with a null owner; a null
    /// handler sends "".
    /// </summary>
    public static void LoadCategories(Action<object[], object[], NSError> completionHandler) {
        UP_GKLeaderboard_loadCategoriesWithCompletionHandler_(completionHandler == null ? "" : _CallbackCache._Add(_loadCategoriesWithCompletionHandler__completionHandler_callback, completionHandler, null));
    }

    /// <summary>
    /// Both "categories" and "titles" are deserialized as arrays, and "error" is resolved to an
    /// NSError through _ObjectCache.
    /// </summary>
    private static object _loadCategoriesWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<object[], object[], NSError> callback = _callbackGeneric as Action<object[], object[], NSError>;
        var categories = _Serializer._Deserialize(args["categories"]) as object[];
        var titles = _Serializer._Deserialize(args["titles"]) as object[];
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(categories, titles, error);
        return null;
    }
    
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_loadLeaderboardsWithCompletionHandler_(string completionHandler);
    /// <summary>
    /// Static load of all leaderboards; the completion receives a deserialized array and an NSError
    /// wrapper.
    /// </summary>
    public static void LoadLeaderboards(Action<object[], NSError> completionHandler) {
        UP_GKLeaderboard_loadLeaderboardsWithCompletionHandler_(completionHandler == null ? "" : _CallbackCache._Add(_loadLeaderboardsWithCompletionHandler__completionHandler_callback, completionHandler, null));
    }

    private static object _loadLeaderboardsWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<object[], NSError> callback = _callbackGeneric as Action<object[], NSError>;
        var leaderboards = _Serializer._Deserialize(args["leaderboards"]) as object[];
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(leaderboards, error);
        return null;
    }
    
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_setDefaultLeaderboard_withCompletionHandler_(string leaderboardIdentifier, string completionHandler);
    /// <summary>
    /// The identifier string is passed to native unchanged, and completion reports only an error
    /// wrapper.
    /// </summary>
    public static void SetDefaultLeaderboard(string leaderboardIdentifier, Action<NSError> completionHandler) {
        UP_GKLeaderboard_setDefaultLeaderboard_withCompletionHandler_(leaderboardIdentifier, completionHandler == null ? "" : _CallbackCache._Add(_setDefaultLeaderboard_withCompletionHandler__completionHandler_callback, completionHandler, null));
    }

    private static object _setDefaultLeaderboard_withCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<NSError> callback = _callbackGeneric as Action<NSError>;
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(error);
        return null;
    }

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_category(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_set_category(string objUuid, string value);

    /// <summary>
    /// The getter and setter both go straight to native with no caching, so each read reflects the
    /// current native value.
    /// </summary>
    public virtual string category {
        get {
            return UP_GKLeaderboard_get_category(Uuid);
        }
        set {
            UP_GKLeaderboard_set_category(Uuid, value);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_groupIdentifier(string objUuid);

    public virtual string groupIdentifier {
        get {
            return UP_GKLeaderboard_get_groupIdentifier(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_identifier(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_set_identifier(string objUuid, string value);

    public virtual string identifier {
        get {
            return UP_GKLeaderboard_get_identifier(Uuid);
        }
        set {
            UP_GKLeaderboard_set_identifier(Uuid, value);
        }
    }   

    [DllImport("__Internal")]
    protected static extern bool UP_GKLeaderboard_get_loading(string objUuid);

    public virtual bool loading {
        get {
            return UP_GKLeaderboard_get_loading(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_localPlayerScore(string objUuid);

    /// <summary>
    /// Native returns a Uuid string for the score, and _ObjectCache._Create turns it into a GKScore
    /// wrapper.
    /// </summary>
    public virtual GKScore localPlayerScore {
        get {
            var val = UP_GKLeaderboard_get_localPlayerScore(Uuid);
            return _ObjectCache._Create(typeof(GKScore), val) as GKScore;
        }
    }   

    [DllImport("__Internal")]
    protected static extern uint UP_GKLeaderboard_get_maxRange(string objUuid);

    public virtual uint maxRange {
        get {
            return UP_GKLeaderboard_get_maxRange(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern int UP_GKLeaderboard_get_playerScope(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_set_playerScope(string objUuid, int value);

    /// <summary>
    /// Crosses as an int: the getter casts it to the enum and the setter casts back. An int
    /// matching no enum member still casts without error.
    /// </summary>
    public virtual GKLeaderboardPlayerScope playerScope {
        get {
            var val = UP_GKLeaderboard_get_playerScope(Uuid);
            return (GKLeaderboardPlayerScope)val;
        }
        set {
            UP_GKLeaderboard_set_playerScope(Uuid, (int)value);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_range(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_set_range(string objUuid, string value);

    /// <summary>
    /// Crosses as a serialized string in both directions; in the getter, a deserialized value of
    /// any other type makes the NSRange cast throw InvalidCastException.
    /// </summary>
    public virtual NSRange range {
        get {
            var val = UP_GKLeaderboard_get_range(Uuid);
            return (NSRange)_Serializer._Deserialize(val);
        }
        set {
            UP_GKLeaderboard_set_range(Uuid, _Serializer._Serialize(value));
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_scores(string objUuid);

    /// <summary>
    /// Deserialized on every read; the as-cast yields null when the result is not an object array.
    /// </summary>
    public virtual object[] scores {
        get {
            return _Serializer._Deserialize(UP_GKLeaderboard_get_scores(Uuid)) as object[];
        }
    }   

    [DllImport("__Internal")]
    protected static extern int UP_GKLeaderboard_get_timeScope(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_set_timeScope(string objUuid, int value);

    /// <summary>
    /// Like playerScope, the value crosses as an int in both directions.
    /// </summary>
    public virtual GKLeaderboardTimeScope timeScope {
        get {
            var val = UP_GKLeaderboard_get_timeScope(Uuid);
            return (GKLeaderboardTimeScope)val;
        }
        set {
            UP_GKLeaderboard_set_timeScope(Uuid, (int)value);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_get_title(string objUuid);

    public virtual string title {
        get {
            return UP_GKLeaderboard_get_title(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboard_alloc_initWithPlayerIDs_(string className, string playerIDs);

    /// <summary>
    /// Creates a native leaderboard for the given player IDs, which are serialized into one string.
    /// An empty returned uuid leaves _uuid null, as in the parameterless constructor.
    /// </summary>
    public GKLeaderboard(object[] playerIDs): base(_IosBaseClass._newHelper) {
        var uuid = UP_GKLeaderboard_alloc_initWithPlayerIDs_("GKLeaderboard", _Serializer._Serialize(playerIDs));
        if(uuid != null && uuid.Length != 0) {
            this._Init("GKLeaderboard", uuid);
        } else {
            this._uuid = null;
        }
    }    

    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_loadImageWithCompletionHandler_(string objUuid, string completionHandler);

    /// <summary>
    /// Instance call: this leaderboard is registered as the callback owner, and the translator
    /// builds UIImage and NSError wrappers from the returned strings.
    /// </summary>
    public virtual void LoadImage(Action<UIImage, NSError> completionHandler) {
        UP_GKLeaderboard_loadImageWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_loadImageWithCompletionHandler__completionHandler_callback, completionHandler, this));
    }

    private static object _loadImageWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<UIImage, NSError> callback = _callbackGeneric as Action<UIImage, NSError>;
        var image = _ObjectCache._Create(typeof(UIImage), args["image"] as string) as UIImage;
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(image, error);
        return null;
    }

    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboard_loadScoresWithCompletionHandler_(string objUuid, string completionHandler);

    /// <summary>
    /// Loads scores for this leaderboard's native object; the results arrive serialized and are
    /// deserialized into an array.
    /// </summary>
    public virtual void LoadScores(Action<object[], NSError> completionHandler) {
        UP_GKLeaderboard_loadScoresWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_loadScoresWithCompletionHandler__completionHandler_callback, completionHandler, this));
    }

    private static object _loadScoresWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<object[], NSError> callback = _callbackGeneric as Action<object[], NSError>;
        var scores = _Serializer._Deserialize(args["scores"]) as object[];
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(scores, error);
        return null;
    }

}

/// <summary>
/// Leaderboard-set wrapper that follows the same Uuid and callback scheme as GKLeaderboard.
/// </summary>
public class GKLeaderboardSet: NSObject {

    public GKLeaderboardSet(_IosBaseClass._NewHelper helper): base(helper) {}

    public GKLeaderboardSet(_IosBaseClass._NewHelper helper, string uuid): base(helper){
        this._Init("GKLeaderboardSet", uuid);
    }
    
    /// <summary>
    /// A null or empty uuid from native allocation leaves _uuid null.
    /// </summary>
    public GKLeaderboardSet(): base(_IosBaseClass._newHelper) {
        var uuid = UP_NSObject_alloc_init("GKLeaderboardSet");
        if(uuid != null && uuid.Length != 0) {
            this._Init("GKLeaderboardSet", uuid);
        } else {
            this._uuid = null;
        }
    }

    static GKLeaderboardSet() {
        if(_GameKitInit._initialized) {
        }
    }

    public static bool InstancesRespondToSelector(string selectorName) { return UP_NSObject_instancesRespondToSelector("GKLeaderboardSet", selectorName); }

    public static bool ClassExists { get { return InstancesRespondToSelector("init"); } }
    
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboardSet_loadLeaderboardSetsWithCompletionHandler_(string completionHandler);
    /// <summary>
    /// Static load of all sets, with a null callback owner; a null handler sends "".
    /// </summary>
    public static void LoadLeaderboardSets(Action<object[], NSError> completionHandler) {
        UP_GKLeaderboardSet_loadLeaderboardSetsWithCompletionHandler_(completionHandler == null ? "" : _CallbackCache._Add(_loadLeaderboardSetsWithCompletionHandler__completionHandler_callback, completionHandler, null));
    }

    private static object _loadLeaderboardSetsWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<object[], NSError> callback = _callbackGeneric as Action<object[], NSError>;
        var leaderboardSets = _Serializer._Deserialize(args["leaderboardSets"]) as object[];
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(leaderboardSets, error);
        return null;
    }

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboardSet_get_groupIdentifier(string objUuid);

    /// <summary>
    /// Read-only; the value comes from native on each access.
    /// </summary>
    public virtual string groupIdentifier {
        get {
            return UP_GKLeaderboardSet_get_groupIdentifier(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboardSet_get_identifier(string objUuid);
    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboardSet_set_identifier(string objUuid, string value);

    /// <summary>
    /// Reads and writes go straight to native through this object's Uuid.
    /// </summary>
    public virtual string identifier {
        get {
            return UP_GKLeaderboardSet_get_identifier(Uuid);
        }
        set {
            UP_GKLeaderboardSet_set_identifier(Uuid, value);
        }
    }   

    [DllImport("__Internal")]
    protected static extern string UP_GKLeaderboardSet_get_title(string objUuid);

    public virtual string title {
        get {
            return UP_GKLeaderboardSet_get_title(Uuid);
        }
    }   

    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboardSet_loadImageWithCompletionHandler_(string objUuid, string completionHandler);

    /// <summary>
    /// Registers this set as owner and converts "image" and "error" into wrappers when native
    /// completes.
    /// </summary>
    public virtual void LoadImage(Action<UIImage, NSError> completionHandler) {
        UP_GKLeaderboardSet_loadImageWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_loadImageWithCompletionHandler__completionHandler_callback, completionHandler, this));
    }

    private static object _loadImageWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<UIImage, NSError> callback = _callbackGeneric as Action<UIImage, NSError>;
        var image = _ObjectCache._Create(typeof(UIImage), args["image"] as string) as UIImage;
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(image, error);
        return null;
    }

    [DllImport("__Internal")]
    protected static extern void UP_GKLeaderboardSet_loadLeaderboardsWithCompletionHandler_(string objUuid, string completionHandler);

    /// <summary>
    /// Loads the leaderboards belonging to this set; the translator deserializes "leaderboards" as
    /// an array.
    /// </summary>
    public virtual void LoadLeaderboards(Action<object[], NSError> completionHandler) {
        UP_GKLeaderboardSet_loadLeaderboardsWithCompletionHandler_(Uuid, completionHandler == null ? "" : _CallbackCache._Add(_loadLeaderboardsWithCompletionHandler__completionHandler_callback, completionHandler, this));
    }

    private static object _loadLeaderboardsWithCompletionHandler__completionHandler_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
        Action<object[], NSError> callback = _callbackGeneric as Action<object[], NSError>;
        var leaderboards = _Serializer._Deserialize(args["leaderboards"]) as object[];
        var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
        callback(leaderboards, error);
        return null;
    }
}


} }
