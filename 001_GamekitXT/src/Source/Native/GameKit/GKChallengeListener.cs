/*
 * Lets a subclass receive four challenge callbacks from a native listener object: a challenge was
 * received, the player wants to play one, the player completed one issued by a friend, or a
 * challenge the player issued was completed by a friend. During _InitImplementedMethods the class
 * finds which of the four virtual methods a subclass overrides. It registers only those as native
 * handlers and sends their selector names as a list of optional methods. Each handler is stored in
 * _CallbackCache next to a static unpacking callback. That callback turns the identifier strings
 * in the native argument dictionary into GKPlayer and GKChallenge wrappers through _ObjectCache,
 * then calls the subclass method.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKChallengeListener : _IosBaseDelegate
	{
		/// <summary>
		/// Holds the delegate whose cache key was sent to native code, which itself receives only a
		/// string. It is assigned only when the matching method is overridden, and the other three
		/// _ref fields follow the same rule.
		/// </summary>
		System.Action<GKPlayer, GKChallenge> _player_didReceiveChallenge__handler_ref;
		System.Action<GKPlayer, GKChallenge> _player_wantsToPlayChallenge__handler_ref;
		System.Action<GKPlayer, GKChallenge, GKPlayer> _player_didCompleteChallenge_issuedByFriend__handler_ref;
		System.Action<GKPlayer, GKChallenge, GKPlayer> _player_issuedChallengeWasCompleted_byFriend__handler_ref;

		/// <summary>
		/// Each of these entry points takes this listener's Uuid and a callback key string; the
		/// handler setters below send an empty string for a null delegate.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "UP_GKChallengeListener_set__player_didReceiveChallenge__handler")]
		protected static extern void
		UP_GKChallengeListener_set__player_didReceiveChallenge__handler (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKChallengeListener_set__player_wantsToPlayChallenge__handler")]
		protected static extern void
		UP_GKChallengeListener_set__player_wantsToPlayChallenge__handler (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKChallengeListener_set__player_didCompleteChallenge_issuedByFriend__handler")]
		protected static extern void
		UP_GKChallengeListener_set__player_didCompleteChallenge_issuedByFriend__handler (string objUuid, string value);

		[DllImport("__Internal", EntryPoint = "UP_GKChallengeListener_set__player_issuedChallengeWasCompleted_byFriend__handler")]
		protected static extern void
		UP_GKChallengeListener_set__player_issuedChallengeWasCompleted_byFriend__handler (string objUuid, string value);

		public GKChallengeListener () :
			base (_newHelper, "UP_GKChallengeListener")
		{
		}

		protected GKChallengeListener (_NewHelper helper, string className) :
			base (helper, className)
		{
		}

		/// <summary>
		/// Reading _GameKitInit._initialized refers to that class from this type's static
		/// constructor, so its static initialization has run before this type is first used;
		/// nothing else happens here.
		/// </summary>
		static GKChallengeListener ()
		{
			if (_GameKitInit._initialized)
			{
			}
		}

		protected override void _InitImplementedMethods ()
		{
			base._InitImplementedMethods ();

			System.Type thisType = typeof(GKChallengeListener);
			List<string> optionalMethods = new List<string> ();
			
			// A delegate built from a virtual method binds to the most-derived override, so its
			// DeclaringType equals GKChallengeListener only when no subclass overrides DidReceive.
			// Example: a subclass that overrides only WantsToPlay fails this test and passes the
			// next one, so optionalMethods ends up holding the single entry
			// "player:wantsToPlayChallenge:". An override inherited from an intermediate subclass
			// also counts.
			if (new System.Action<GKPlayer, GKChallenge> (DidReceive).Method.DeclaringType != thisType)
			{
				_player_didReceiveChallenge__handler_ref = DidReceive;
				// Assigning to the write-only property performs the native registration; the _ref
				// field keeps the same delegate instance.
				_player_didReceiveChallenge__handler = _player_didReceiveChallenge__handler_ref;
				optionalMethods.Add ("player:didReceiveChallenge:");
			}
			
			if (new System.Action<GKPlayer, GKChallenge> (WantsToPlay).Method.DeclaringType != thisType)
			{
				_player_wantsToPlayChallenge__handler_ref = WantsToPlay;
				_player_wantsToPlayChallenge__handler = _player_wantsToPlayChallenge__handler_ref;
				optionalMethods.Add ("player:wantsToPlayChallenge:");
			}
			
			if (new System.Action<GKPlayer, GKChallenge, GKPlayer> (DidComplete).Method.DeclaringType != thisType)
			{
				_player_didCompleteChallenge_issuedByFriend__handler_ref = DidComplete;
				_player_didCompleteChallenge_issuedByFriend__handler = _player_didCompleteChallenge_issuedByFriend__handler_ref;
				optionalMethods.Add ("player:didCompleteChallenge:issuedByFriend:");
			}
			
			if (new System.Action<GKPlayer, GKChallenge, GKPlayer> (IssuedChallengeWasCompleted).Method.DeclaringType != thisType)
			{
				_player_issuedChallengeWasCompleted_byFriend__handler_ref = IssuedChallengeWasCompleted;
				_player_issuedChallengeWasCompleted_byFriend__handler = _player_issuedChallengeWasCompleted_byFriend__handler_ref;
				optionalMethods.Add ("player:issuedChallengeWasCompleted:byFriend:");
			}
			
			// With no overrides, nothing is sent and none of the four handler setters has run, so
			// this class gives the native object no handlers and no optional selector list.
			if (optionalMethods.Count > 0)
			{
				// The selector names are sent as one string produced by _Serializer, keyed by this
				// object's Uuid.
				UP_ProtocolBase_add_optionals (Uuid, _Serializer._Serialize (optionalMethods));
			}
		}

		/// <summary>
		/// These four methods are empty by default. Overriding one is what makes
		/// _InitImplementedMethods register it with native code.
		/// </summary>
		public virtual void DidReceive (GKPlayer player, GKChallenge challenge)
		{
		}

		public virtual void WantsToPlay (GKPlayer player, GKChallenge challenge)
		{
		}

		public virtual void DidComplete (GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer)
		{
		}

		public virtual void IssuedChallengeWasCompleted (GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer)
		{
		}

		/// <summary>
		/// Write-only bridge. A null value sends an empty string to clear the native handler. Any
		/// other value is stored in _CallbackCache together with the static callback below and this
		/// object, and the key string that comes back is sent to native code. The other three
		/// handler properties work the same way.
		/// </summary>
		System.Action<GKPlayer, GKChallenge> _player_didReceiveChallenge__handler {
			set {
				UP_GKChallengeListener_set__player_didReceiveChallenge__handler (Uuid, value == null
				                                                                       ? ""
				                                                                       : _CallbackCache._Add (_set__player_didReceiveChallenge__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Receives the cached delegate and the argument dictionary from native code. The "player"
		/// and "challenge" entries are read as identifier strings and turned into wrappers before
		/// the call. A missing key makes the Dictionary indexer throw KeyNotFoundException, and a
		/// non-string value reaches _Create as null through the as cast. Returns null because the
		/// handler has no result.
		/// </summary>
		static object _set__player_didReceiveChallenge__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKPlayer, GKChallenge> callback = _callbackGeneric as System.Action<GKPlayer, GKChallenge>;
			GKPlayer player = _ObjectCache._Create (typeof(GKPlayer), args ["player"] as string) as GKPlayer;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as string) as GKChallenge;
			callback (player, challenge);
			return null;
		}

		System.Action<GKPlayer, GKChallenge> _player_wantsToPlayChallenge__handler {
			set {
				UP_GKChallengeListener_set__player_wantsToPlayChallenge__handler (Uuid, value == null
				                                                                        ? ""
				                                                                        : _CallbackCache._Add (_set__player_wantsToPlayChallenge__handler_value_callback, value, this));
			}
		}

		static object _set__player_wantsToPlayChallenge__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKPlayer, GKChallenge> callback = _callbackGeneric as System.Action<GKPlayer, GKChallenge>;
			GKPlayer player = _ObjectCache._Create (typeof(GKPlayer), args ["player"] as string) as GKPlayer;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as string) as GKChallenge;
			callback (player, challenge);
			return null;
		}

		System.Action<GKPlayer, GKChallenge, GKPlayer> _player_didCompleteChallenge_issuedByFriend__handler {
			set {
				UP_GKChallengeListener_set__player_didCompleteChallenge_issuedByFriend__handler (Uuid, value == null
				                                                                                       ? ""
				                                                                                       : _CallbackCache._Add (_set__player_didCompleteChallenge_issuedByFriend__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Same unpacking with a third key, "friendPlayer", also created as a GKPlayer. The
		/// delegate receives player, challenge and friendPlayer in that order.
		/// </summary>
		static object _set__player_didCompleteChallenge_issuedByFriend__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKPlayer, GKChallenge, GKPlayer> callback = _callbackGeneric as System.Action<GKPlayer, GKChallenge, GKPlayer>;
			GKPlayer player = _ObjectCache._Create (typeof(GKPlayer), args ["player"] as string) as GKPlayer;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as string) as GKChallenge;
			GKPlayer friendPlayer = _ObjectCache._Create (typeof(GKPlayer), args ["friendPlayer"] as string) as GKPlayer;
			callback (player, challenge, friendPlayer);
			return null;
		}

		System.Action<GKPlayer, GKChallenge, GKPlayer> _player_issuedChallengeWasCompleted_byFriend__handler {
			set {
				UP_GKChallengeListener_set__player_issuedChallengeWasCompleted_byFriend__handler (Uuid, value == null
				                                                                                        ? ""
				                                                                                        : _CallbackCache._Add (_set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback, value, this));
			}
		}

		/// <summary>
		/// Reads the same three keys as the callback above and passes them in the same order.
		/// </summary>
		static object _set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback (System.Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			System.Action<GKPlayer, GKChallenge, GKPlayer> callback = _callbackGeneric as System.Action<GKPlayer, GKChallenge, GKPlayer>;
			GKPlayer player = _ObjectCache._Create (typeof(GKPlayer), args ["player"] as string) as GKPlayer;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as string) as GKChallenge;
			GKPlayer friendPlayer = _ObjectCache._Create (typeof(GKPlayer), args ["friendPlayer"] as string) as GKPlayer;
			callback (player, challenge, friendPlayer);
			return null;
		}
	}
}
