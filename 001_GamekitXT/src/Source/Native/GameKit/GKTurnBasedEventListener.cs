/*
 * Lets managed code receive GameKit turn-based player events by subclassing and overriding six
 * empty virtual methods: match requests, exchange requests, cancellations and replies, match
 * endings, and turn events. When _InitImplementedMethods runs, each overridden method is bound to
 * a delegate and kept in a _ref field. It is then registered through its private setter, which
 * stores it in _CallbackCache and passes the resulting key to native code, and the matching
 * selector names are reported together as optionals. Native events come back through static
 * trampolines that rebuild proxies from uuid strings, deserialize arrays and convert flags before
 * invoking the stored delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using _Diag = System.Diagnostics;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKTurnBasedEventListener : _IosBaseDelegate
	{
		/// <summary>
		/// Each _ref field keeps its bound delegate referenced by this object once registered; it
		/// stays null when its method is not overridden and is written only in
		/// _InitImplementedMethods.
		/// </summary>
		private System.Action<GKPlayer /* player */, object[] /* playerIDsToInvite */> _player_didRequestMatchWithPlayers__handler_ref = null;

		private System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeCancellation_forMatch__handler_ref = null;

		private System.Action<GKPlayer /* player */, object[] /* replies */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref = null;

		private System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */> _player_matchEnded__handler_ref = null;

		private System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeRequest_forMatch__handler_ref = null;

		private System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */, bool /* didBecomeActive */> _player_receivedTurnEventForMatch_didBecomeActive__handler_ref = null;

////////////////////////////////////////////////////////////////////////////////
// Externs
////////////////////////////////////////////////////////////////////////////////
#region Externs
		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_didRequestMatchWithPlayers__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_didRequestMatchWithPlayers__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_receivedExchangeCancellation_forMatch__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_receivedExchangeCancellation_forMatch__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(string objUuid, string value);
		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_matchEnded__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_matchEnded__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_receivedExchangeRequest_forMatch__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_receivedExchangeRequest_forMatch__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler")]
		protected extern static void UP_GKTurnBasedEventListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(string objUuid, string value);
#endregion Externs


////////////////////////////////////////////////////////////////////////////////
// Init/dealloc/etc.
////////////////////////////////////////////////////////////////////////////////
#region Init/Dealloc
		public GKTurnBasedEventListener()
			:
			base(_IosBaseClass._newHelper, "UP_GKTurnBasedEventListener")
		{
		}
		
		/// <summary>
		/// Lets a subclass pass its own native class name instead of the default one.
		/// </summary>
		protected GKTurnBasedEventListener(_IosBaseClass._NewHelper helper, string className)
			:
			base(helper, className)
		{
		}
		
		static GKTurnBasedEventListener()
		{
			// Read only so that _GameKitInit's static state is set up before this type's; the
			// branch is empty.
			if (_GameKitInit._initialized)
			{
			}
		}
#endregion Init/Dealloc

#region Impl methods
		protected override void _InitImplementedMethods()
		{
			// Base registration happens before this class adds its six checks.
			base._InitImplementedMethods();

			Type curType = typeof(GKTurnBasedEventListener);
			List<string> optionals = new List<string>();
			
			

			// The delegate binds to the most-derived override of DidRequestMatchWithPlayers, so
			// its DeclaringType equals this class only while the empty default is still in place;
			// in that case no handler or selector is registered.
			if (new System.Action<GKPlayer /* player */, object[] /* playerIDsToInvite */>(DidRequestMatchWithPlayers).Method.DeclaringType != curType)
			{
				// Stored in the field before the setter call, so the same delegate instance is
				// both kept here and handed to _CallbackCache.
				_player_didRequestMatchWithPlayers__handler_ref = DidRequestMatchWithPlayers;
				_player_didRequestMatchWithPlayers__handler = _player_didRequestMatchWithPlayers__handler_ref;
				optionals.Add("player:didRequestMatchWithPlayers:");
			}
			

			// ReceivedExchangeCancellation and ReceivedExchangeRequest share one signature, yet
			// each is tested and registered separately, with its own setter and selector.
			if (new System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>(ReceivedExchangeCancellation).Method.DeclaringType != curType)
			{
				_player_receivedExchangeCancellation_forMatch__handler_ref = ReceivedExchangeCancellation;
				_player_receivedExchangeCancellation_forMatch__handler = _player_receivedExchangeCancellation_forMatch__handler_ref;
				optionals.Add("player:receivedExchangeCancellation:forMatch:");
			}
			

			// The four-argument handler is registered only when ReceivedExchangeReplies itself is
			// overridden; overriding the other exchange methods does not register it.
			if (new System.Action<GKPlayer /* player */, object[] /* replies */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>(ReceivedExchangeReplies).Method.DeclaringType != curType)
			{
				_player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref = ReceivedExchangeReplies;
				_player_receivedExchangeReplies_forCompletedExchange_forMatch__handler = _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref;
				optionals.Add("player:receivedExchangeReplies:forCompletedExchange:forMatch:");
			}
			

			// The selector here is "player:matchEnded:" even though the method is named Ended;
			// native code receives the selector string, not the method name.
			if (new System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */>(Ended).Method.DeclaringType != curType)
			{
				_player_matchEnded__handler_ref = Ended;
				_player_matchEnded__handler = _player_matchEnded__handler_ref;
				optionals.Add("player:matchEnded:");
			}
			

			if (new System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>(ReceivedExchangeRequest).Method.DeclaringType != curType)
			{
				_player_receivedExchangeRequest_forMatch__handler_ref = ReceivedExchangeRequest;
				_player_receivedExchangeRequest_forMatch__handler = _player_receivedExchangeRequest_forMatch__handler_ref;
				optionals.Add("player:receivedExchangeRequest:forMatch:");
			}
			

			// The last check registers the turn-event handler, so its selector is always last in
			// the list whenever it is present.
			if (new System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */, bool /* didBecomeActive */>(ReceivedTurnEvent).Method.DeclaringType != curType)
			{
				_player_receivedTurnEventForMatch_didBecomeActive__handler_ref = ReceivedTurnEvent;
				_player_receivedTurnEventForMatch_didBecomeActive__handler = _player_receivedTurnEventForMatch_didBecomeActive__handler_ref;
				optionals.Add("player:receivedTurnEventForMatch:didBecomeActive:");
			}
			

			// For example, a subclass that overrides Ended and ReceivedTurnEvent sends
			// ["player:matchEnded:", "player:receivedTurnEventForMatch:didBecomeActive:"], in the
			// order of the checks above; with no overrides, nothing is sent.
			if (optionals.Count > 0)
			{
				UP_ProtocolBase_add_optionals(this.Uuid, _Serializer._Serialize(optionals));
			}
		}
#endregion Impl methods

////////////////////////////////////////////////////////////////////////////////
// User overriden methods
////////////////////////////////////////////////////////////////////////////////
#region User methods
		public virtual void DidRequestMatchWithPlayers(GKPlayer player /* player */, object[] playerIDsToInvite /* playerIDsToInvite */)
		{
		}
		
		public virtual void ReceivedExchangeCancellation(GKPlayer player /* player */, GKTurnBasedExchange exchange /* exchange */, GKTurnBasedMatch match /* match */)
		{
		}
		
		public virtual void ReceivedExchangeReplies(GKPlayer player /* player */, object[] replies /* replies */, GKTurnBasedExchange exchange /* exchange */, GKTurnBasedMatch match /* match */)
		{
		}
		
		public virtual void Ended(GKPlayer player, GKTurnBasedMatch match)
		{
		}
		
		public virtual void ReceivedExchangeRequest(GKPlayer player /* player */, GKTurnBasedExchange exchange /* exchange */, GKTurnBasedMatch match /* match */)
		{
		}
		
		public virtual void ReceivedTurnEvent(GKPlayer player /* player */, GKTurnBasedMatch match /* match */, bool didBecomeActive /* didBecomeActive */)
		{
		}
#endregion User methods

////////////////////////////////////////////////////////////////////////////////
// Properties
////////////////////////////////////////////////////////////////////////////////
#region Properties
		private System.Action<GKPlayer /* player */, object[] /* playerIDsToInvite */> _player_didRequestMatchWithPlayers__handler
		{
			set
			{
				// Null becomes an empty string. Otherwise _CallbackCache._Add pairs the static
				// trampoline below with the delegate and this owner, and its returned string is
				// what native code receives.
				UP_GKTurnBasedEventListener_set__player_didRequestMatchWithPlayers__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_didRequestMatchWithPlayers__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_didRequestMatchWithPlayers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, object[] /* playerIDsToInvite */>;

			// Arguments are read by key from the dictionary, so a missing key throws
			// KeyNotFoundException before the delegate is called.
			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			// The "as" cast yields null, not an exception, if the deserialized value is not an
			// object array.
			object[] _playerIDsToInvite = _Serializer._Deserialize(args["playerIDsToInvite"]) as object[];

			// If the stored delegate is not of this Action type, the "as" cast above leaves
			// callback null and this call throws NullReferenceException.
			callback(_player, _playerIDsToInvite);

			// An Action has no result, so null goes back to the caller.
			return null;
		}

		private System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeCancellation_forMatch__handler
		{
			set
			{
				UP_GKTurnBasedEventListener_set__player_receivedExchangeCancellation_forMatch__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_receivedExchangeCancellation_forMatch__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_receivedExchangeCancellation_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>;

			// Player, exchange and match each arrive as uuid strings and are mapped to proxies of
			// their declared types; a non-string value becomes null through the "as string" cast
			// before _ObjectCache._Create receives it.
			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			GKTurnBasedExchange _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;

			callback(_player, _exchange, _match);

			return null;
		}

		private System.Action<GKPlayer /* player */, object[] /* replies */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler
		{
			set
			{
				UP_GKTurnBasedEventListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, object[] /* replies */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>;

			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			// Replies arrive serialized and are decoded between rebuilding the player and the
			// exchange, matching the callback's parameter order of player, replies, exchange,
			// match.
			object[] _replies = _Serializer._Deserialize(args["replies"]) as object[];
			GKTurnBasedExchange _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;

			// All four values are passed in the order the Action declares; swapping exchange and
			// match here would not compile, but reordering same-typed values would.
			callback(_player, _replies, _exchange, _match);

			return null;
		}
		private System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */> _player_matchEnded__handler
		{
			set
			{
				// The setter follows the same rule as the others: null sends an empty string, and
				// any other delegate is registered with its trampoline first.
				UP_GKTurnBasedEventListener_set__player_matchEnded__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_matchEnded__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_matchEnded__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */>;

			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			// Both arguments are rebuilt from uuid strings; this trampoline serves the
			// "player:matchEnded:" selector, and the override it reaches is Ended.
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;

			callback(_player, _match);

			return null;
		}

		private System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */> _player_receivedExchangeRequest_forMatch__handler
		{
			set
			{
				UP_GKTurnBasedEventListener_set__player_receivedExchangeRequest_forMatch__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_receivedExchangeRequest_forMatch__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_receivedExchangeRequest_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, GKTurnBasedExchange /* exchange */, GKTurnBasedMatch /* match */>;

			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			// Unpacking matches the cancellation trampoline exactly; only the registered selector
			// and the override reached differ.
			GKTurnBasedExchange _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as string) as GKTurnBasedExchange;
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;

			callback(_player, _exchange, _match);

			return null;
		}

		private System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */, bool /* didBecomeActive */> _player_receivedTurnEventForMatch_didBecomeActive__handler
		{
			set
			{
				// Only a non-null delegate is registered in _CallbackCache; the three-argument
				// trampoline it is paired with is defined just below.
				UP_GKTurnBasedEventListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKPlayer /* player */, GKTurnBasedMatch /* match */, bool /* didBecomeActive */>;

			GKPlayer _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as string) as GKPlayer;
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
			// Convert.ChangeType turns any convertible value into a bool, so a boxed 1 gives true,
			// a boxed 0 gives false, and the string "True" gives true.
			var _didBecomeActive = (bool)Convert.ChangeType(args["didBecomeActive"], typeof(bool));

			callback(_player, _match, _didBecomeActive);

			// The caller gets null because the turn-event Action returns nothing.
			return null;
		}
#endregion Properties
	}
}
