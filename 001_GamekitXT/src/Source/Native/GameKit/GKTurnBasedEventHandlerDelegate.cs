/*
 * Lets managed code receive GameKit turn-based events by subclassing and overriding three empty
 * virtual methods. During setup, _InitImplementedMethods finds which of them a subclass overrides.
 * It registers each such override as a callback with _CallbackCache, passes the resulting key to
 * native code, and then reports the matching selector names as optionals. When the native side
 * fires an event, the static trampoline for that handler unpacks the argument dictionary into
 * proxies and values and invokes the stored delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using _Diag = System.Diagnostics;

namespace TELREVIK.iOS.Native.GameKit
{
	public class GKTurnBasedEventHandlerDelegate : _IosBaseDelegate
	{
		/// <summary>
		/// Holds the registered delegate so this object keeps a reference to it for as long as it
		/// lives; stays null when the matching method is not overridden.
		/// </summary>
		private System.Action<object[] /* playersToInvite */> _handleInviteFromGameCenter__handler_ref = null;

		private System.Action<GKTurnBasedMatch /* match */> _handleMatchEnded__handler_ref = null;

		private System.Action<GKTurnBasedMatch /* match */, bool /* didBecomeActive */> _handleTurnEventForMatch_didBecomeActive__handler_ref = null;

////////////////////////////////////////////////////////////////////////////////
// Externs
////////////////////////////////////////////////////////////////////////////
#region Externs
		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandlerDelegate_set__handleInviteFromGameCenter__handler")]
		protected extern static void UP_GKTurnBasedEventHandlerDelegate_set__handleInviteFromGameCenter__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandlerDelegate_set__handleMatchEnded__handler")]
		protected extern static void UP_GKTurnBasedEventHandlerDelegate_set__handleMatchEnded__handler(string objUuid, string value);

		[DllImport("__Internal", EntryPoint="UP_GKTurnBasedEventHandlerDelegate_set__handleTurnEventForMatch_didBecomeActive__handler")]
		protected extern static void UP_GKTurnBasedEventHandlerDelegate_set__handleTurnEventForMatch_didBecomeActive__handler(string objUuid, string value);
#endregion Externs


////////////////////////////////////////////////////////////////////////////////
// Init/dealloc/etc.
////////////////////////////////////////////////////////////////////////////////
#region Init/Dealloc
		public GKTurnBasedEventHandlerDelegate()
			:
			base(_IosBaseClass._newHelper, "UP_GKTurnBasedEventHandlerDelegate")
		{
		}
		
		/// <summary>
		/// Lets a subclass bind to a native class name other than the default one.
		/// </summary>
		protected GKTurnBasedEventHandlerDelegate(_IosBaseClass._NewHelper helper, string className)
			:
			base(helper, className)
		{
		}
		
		static GKTurnBasedEventHandlerDelegate()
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
			// Base registration runs before this class's own three checks.
			base._InitImplementedMethods();

			Type curType = typeof(GKTurnBasedEventHandlerDelegate);
			List<string> optionals = new List<string>();
			
			

			// A delegate bound to a virtual method targets the most-derived override, so its
			// DeclaringType differs from this class only when a subclass overrides the method; the
			// empty default leaves the handler unset and the selector unreported.
			if (new System.Action<object[] /* playersToInvite */>(HandleInviteFromGameCenter).Method.DeclaringType != curType)
			{
				_handleInviteFromGameCenter__handler_ref = HandleInviteFromGameCenter;
				// The same delegate instance is both kept in the _ref field and handed to the
				// private setter, which registers it.
				_handleInviteFromGameCenter__handler = _handleInviteFromGameCenter__handler_ref;
				optionals.Add("handleInviteFromGameCenter:");
			}
			

			if (new System.Action<GKTurnBasedMatch /* match */>(HandleMatchEnded).Method.DeclaringType != curType)
			{
				_handleMatchEnded__handler_ref = HandleMatchEnded;
				_handleMatchEnded__handler = _handleMatchEnded__handler_ref;
				optionals.Add("handleMatchEnded:");
			}
			

			if (new System.Action<GKTurnBasedMatch /* match */, bool /* didBecomeActive */>(HandleTurnEvent).Method.DeclaringType != curType)
			{
				_handleTurnEventForMatch_didBecomeActive__handler_ref = HandleTurnEvent;
				_handleTurnEventForMatch_didBecomeActive__handler = _handleTurnEventForMatch_didBecomeActive__handler_ref;
				optionals.Add("handleTurnEventForMatch:didBecomeActive:");
			}
			

			// For example, a subclass that overrides only HandleMatchEnded sends the one-element
			// list ["handleMatchEnded:"]; with no overrides, nothing is sent.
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
		public virtual void HandleInviteFromGameCenter(object[] playersToInvite)
		{
		}
		
		public virtual void HandleMatchEnded(GKTurnBasedMatch match)
		{
		}
		
		public virtual void HandleTurnEvent(GKTurnBasedMatch match /* match */, bool didBecomeActive /* didBecomeActive */)
		{
		}
#endregion User methods

////////////////////////////////////////////////////////////////////////////////
// Properties
////////////////////////////////////////////////////////////////////////////////
#region Properties
		private System.Action<object[] /* playersToInvite */> _handleInviteFromGameCenter__handler
		{
			set
			{
				// A null handler is sent as an empty string. Otherwise native code receives the
				// string returned by _CallbackCache._Add, which pairs the static trampoline below
				// with the delegate and this owner.
				UP_GKTurnBasedEventHandlerDelegate_set__handleInviteFromGameCenter__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__handleInviteFromGameCenter__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__handleInviteFromGameCenter__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<object[] /* playersToInvite */>;

			// The "as" cast gives null if the deserialized value is not an object array; a missing
			// key throws KeyNotFoundException from the dictionary indexer.
			object[] _playersToInvite = _Serializer._Deserialize(args["playersToInvite"]) as object[];

			callback(_playersToInvite);

			// The callbacks are Actions with no result, so null goes back to the caller.
			return null;
		}

		private System.Action<GKTurnBasedMatch /* match */> _handleMatchEnded__handler
		{
			set
			{
				UP_GKTurnBasedEventHandlerDelegate_set__handleMatchEnded__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__handleMatchEnded__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__handleMatchEnded__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKTurnBasedMatch /* match */>;

			// The match arrives as a uuid string and is mapped to a GKTurnBasedMatch proxy; a
			// non-string value becomes null through the "as string" cast.
			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;

			callback(_match);

			return null;
		}

		private System.Action<GKTurnBasedMatch /* match */, bool /* didBecomeActive */> _handleTurnEventForMatch_didBecomeActive__handler
		{
			set
			{
				UP_GKTurnBasedEventHandlerDelegate_set__handleTurnEventForMatch_didBecomeActive__handler(Uuid,
					value == null ?
						""
						:
						_CallbackCache._Add(_set__handleTurnEventForMatch_didBecomeActive__handler_value_callback,
						value, this)
				);
			}
		}
		
		private static object _set__handleTurnEventForMatch_didBecomeActive__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			var callback = _callbackGeneric as System.Action<GKTurnBasedMatch /* match */, bool /* didBecomeActive */>;

			GKTurnBasedMatch _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as string) as GKTurnBasedMatch;
			// Convert.ChangeType accepts any convertible value, so a boxed 1 becomes true and a
			// boxed 0 becomes false.
			var _didBecomeActive = (bool)Convert.ChangeType(args["didBecomeActive"], typeof(bool));

			callback(_match, _didBecomeActive);

			return null;
		}
#endregion Properties
	}
}
