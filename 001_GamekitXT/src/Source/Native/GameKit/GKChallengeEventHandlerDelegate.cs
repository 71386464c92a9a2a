/*
 * Managed base class for the native challenge event handler's delegate, with seven optional
 * callbacks that by default do nothing or answer false. At initialisation it hooks up only the
 * callbacks a subclass overrides. Each one is bound to a native handler slot through
 * _CallbackCache, and the matching selector names are sent to the native protocol object in one
 * call. When the native side fires a callback, a static adapter turns the challenge uuid into a
 * GKChallenge wrapper and calls the override. For the three banner queries, the adapter sends the
 * serialized Boolean answer back as the reply.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.GameKit {
	public class GKChallengeEventHandlerDelegate : _IosBaseDelegate {
		/// <summary>
		/// These hold references to the bound override delegates; a field stays null when its
		/// method is not overridden.
		/// </summary>
		Action<GKChallenge> _localPlayerDidCompleteChallenge__handler_ref;
		Action<GKChallenge> _localPlayerDidReceiveChallenge__handler_ref;
		Action<GKChallenge> _localPlayerDidSelectChallenge__handler_ref;
		Action<GKChallenge> _remotePlayerDidCompleteChallenge__handler_ref;
		Func<GKChallenge, Boolean> _shouldShowBannerForLocallyCompletedChallenge__handler_ref;
		Func<GKChallenge, Boolean> _shouldShowBannerForLocallyReceivedChallenge__handler_ref;
		Func<GKChallenge, Boolean> _shouldShowBannerForRemotelyCompletedChallenge__handler_ref;

		#region External
		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__localPlayerDidCompleteChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__localPlayerDidReceiveChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__localPlayerDidSelectChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__remotePlayerDidCompleteChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForLocallyCompletedChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForLocallyReceivedChallenge__handler(string objUuid, string value);

		[DllImport("__Internal")]
		protected extern static void UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForRemotelyCompletedChallenge__handler(string objUuid, string value);
		#endregion

		/// <summary>
		/// Passes this delegate's native class name to the base constructor.
		/// </summary>
		public GKChallengeEventHandlerDelegate () : base (_IosBaseClass._newHelper, "UP_GKChallengeEventHandlerDelegate") {}

		protected GKChallengeEventHandlerDelegate (_IosBaseClass._NewHelper helper, string className) : base (helper, className) {}

		static GKChallengeEventHandlerDelegate () {
			// Reading the flag makes _GameKitInit's static setup run before this type is used;
			// only the read matters.
			if (_GameKitInit._initialized) {}
		}

		protected override void _InitImplementedMethods () {
			base._InitImplementedMethods ();
			// An override is detected by binding a delegate to the virtual method. The bound
			// method is the most derived override, so its DeclaringType differs from this base
			// type only when some subclass overrides it.
			Type _subType = typeof(GKChallengeEventHandlerDelegate);
			// Collects the native selector names of the overridden methods, in the order the
			// blocks run.
			List<String> _optionals = new List<String> ();

			// Each block runs in the same order: it stores the delegate in its _ref field, assigns
			// it to the native-backed setter, then records the selector name.
			if (new Action<GKChallenge> (this.LocalPlayerDidComplete).Method.DeclaringType != _subType) {
				_localPlayerDidCompleteChallenge__handler_ref = new Action<GKChallenge> (this.LocalPlayerDidComplete);
				_localPlayerDidCompleteChallenge__handler = _localPlayerDidCompleteChallenge__handler_ref;
				_optionals.Add ("localPlayerDidCompleteChallenge:");
			}
			// For example, a subclass that overrides only LocalPlayerDidReceive passes the test
			// only in this block. One native handler is installed, and _optionals ends up holding
			// just localPlayerDidReceiveChallenge:.
			if (new Action<GKChallenge> (this.LocalPlayerDidReceive).Method.DeclaringType != _subType) {
				_localPlayerDidReceiveChallenge__handler_ref = new Action<GKChallenge> (this.LocalPlayerDidReceive);
				_localPlayerDidReceiveChallenge__handler = _localPlayerDidReceiveChallenge__handler_ref;
				_optionals.Add ("localPlayerDidReceiveChallenge:");
			}
			if (new Action<GKChallenge> (this.LocalPlayerDidSelect).Method.DeclaringType != _subType) {
				_localPlayerDidSelectChallenge__handler_ref = new Action<GKChallenge> (this.LocalPlayerDidSelect);
				_localPlayerDidSelectChallenge__handler = _localPlayerDidSelectChallenge__handler_ref;
				_optionals.Add ("localPlayerDidSelectChallenge:");
			}
			if (new Action<GKChallenge> (this.RemotePlayerDidComplete).Method.DeclaringType != _subType) {
				_remotePlayerDidCompleteChallenge__handler_ref = new Action<GKChallenge> (this.RemotePlayerDidComplete);
				_remotePlayerDidCompleteChallenge__handler = _remotePlayerDidCompleteChallenge__handler_ref;
				_optionals.Add ("remotePlayerDidCompleteChallenge:");
			}
			if (new Func<GKChallenge, Boolean> (this.ShouldShowBannerForLocallyCompleted).Method.DeclaringType != _subType) {
				_shouldShowBannerForLocallyCompletedChallenge__handler_ref = new Func<GKChallenge, Boolean> (this.ShouldShowBannerForLocallyCompleted);
				_shouldShowBannerForLocallyCompletedChallenge__handler = _shouldShowBannerForLocallyCompletedChallenge__handler_ref;
				_optionals.Add ("shouldShowBannerForLocallyCompletedChallenge:");
			}
			if (new Func<GKChallenge, Boolean> (this.ShouldShowBannerForLocallyReceived).Method.DeclaringType != _subType) {
				_shouldShowBannerForLocallyReceivedChallenge__handler_ref = new Func<GKChallenge, Boolean> (this.ShouldShowBannerForLocallyReceived);
				_shouldShowBannerForLocallyReceivedChallenge__handler = _shouldShowBannerForLocallyReceivedChallenge__handler_ref;
				_optionals.Add ("shouldShowBannerForLocallyReceivedChallenge:");
			}
			if (new Func<GKChallenge, Boolean> (this.ShouldShowBannerForRemotelyCompleted).Method.DeclaringType != _subType) {
				_shouldShowBannerForRemotelyCompletedChallenge__handler_ref = new Func<GKChallenge, Boolean> (this.ShouldShowBannerForRemotelyCompleted);
				_shouldShowBannerForRemotelyCompletedChallenge__handler = _shouldShowBannerForRemotelyCompletedChallenge__handler_ref;
				_optionals.Add ("shouldShowBannerForRemotelyCompletedChallenge:");
			}

			// With no overrides the list is empty and no native call is made. Otherwise the names
			// are serialized and sent in a single call.
			if (_optionals.Count > 0) {
				_IosBaseDelegate.UP_ProtocolBase_add_optionals (this.Uuid, _Serializer._Serialize (_optionals));
			}
		}

		/// <summary>
		/// The base bodies are never hooked to native code, because the DeclaringType test fails
		/// for them; they run only when called directly.
		/// </summary>
		public virtual void LocalPlayerDidComplete (GKChallenge challenge) {}

		public virtual void LocalPlayerDidReceive (GKChallenge challenge) {}

		public virtual void LocalPlayerDidSelect (GKChallenge challenge) {}

		public virtual void RemotePlayerDidComplete (GKChallenge challenge) {}

		/// <summary>
		/// Returns false when called directly; as with the other defaults, it is not registered
		/// natively unless overridden.
		/// </summary>
		public virtual Boolean ShouldShowBannerForLocallyCompleted (GKChallenge challenge) {
			return default(Boolean);
		}

		public virtual Boolean ShouldShowBannerForLocallyReceived (GKChallenge challenge) {
			return default(Boolean);
		}

		public virtual Boolean ShouldShowBannerForRemotelyCompleted (GKChallenge challenge) {
			return default(Boolean);
		}

		Action<GKChallenge> _localPlayerDidCompleteChallenge__handler {
			set {
				// Registers the delegate with this object as owner, together with the static
				// adapter below, then passes the _CallbackCache key to the native slot. A null
				// value is sent as an empty string.
				UP_GKChallengeEventHandlerDelegate_set__localPlayerDidCompleteChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__localPlayerDidCompleteChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// Turns the challenge entry of args, a uuid string, into a GKChallenge wrapper through
		/// _ObjectCache, then calls the handler. It returns null because the callback has no
		/// result.
		/// </summary>
		static object _set__localPlayerDidCompleteChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<GKChallenge> _callback = _callbackGeneric as Action<GKChallenge>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			_callback (challenge);
			return null;
		}

		Action<GKChallenge> _localPlayerDidReceiveChallenge__handler {
			set {
				// Same registration as above, for the received-challenge slot.
				UP_GKChallengeEventHandlerDelegate_set__localPlayerDidReceiveChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__localPlayerDidReceiveChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// The challenge is rebuilt the same way; a non-string entry becomes a null uuid before
		/// _ObjectCache sees it.
		/// </summary>
		static object _set__localPlayerDidReceiveChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<GKChallenge> _callback = _callbackGeneric as Action<GKChallenge>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			_callback (challenge);
			return null;
		}

		Action<GKChallenge> _localPlayerDidSelectChallenge__handler {
			set {
				// Same registration pattern, for the selected-challenge slot.
				UP_GKChallengeEventHandlerDelegate_set__localPlayerDidSelectChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__localPlayerDidSelectChallenge__handler_value_callback), value, this));}
		}

		static object _set__localPlayerDidSelectChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<GKChallenge> _callback = _callbackGeneric as Action<GKChallenge>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			_callback (challenge);
			return null;
		}

		Action<GKChallenge> _remotePlayerDidCompleteChallenge__handler {
			set {
				UP_GKChallengeEventHandlerDelegate_set__remotePlayerDidCompleteChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__remotePlayerDidCompleteChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// Same adapter shape, for the remote-completion slot.
		/// </summary>
		static object _set__remotePlayerDidCompleteChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<GKChallenge> _callback = _callbackGeneric as Action<GKChallenge>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			_callback (challenge);
			return null;
		}

		Func<GKChallenge, Boolean> _shouldShowBannerForLocallyCompletedChallenge__handler {
			set {
				// The Boolean slots register the same way, but their adapters return a value
				// instead of null.
				UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForLocallyCompletedChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__shouldShowBannerForLocallyCompletedChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// The Boolean answer goes back through _Serializer._Serialize, so the native side receives
		/// it in serialized form. The base default is false.
		/// </summary>
		static object _set__shouldShowBannerForLocallyCompletedChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Func<GKChallenge, Boolean> _callback = _callbackGeneric as Func<GKChallenge, Boolean>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			var _result = _callback (challenge);
			return _Serializer._Serialize (_result);
		}

		Func<GKChallenge, Boolean> _shouldShowBannerForLocallyReceivedChallenge__handler {
			set {
				UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForLocallyReceivedChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__shouldShowBannerForLocallyReceivedChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// Same as the adapter above, for locally received challenges.
		/// </summary>
		static object _set__shouldShowBannerForLocallyReceivedChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Func<GKChallenge, Boolean> _callback = _callbackGeneric as Func<GKChallenge, Boolean>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			var _result = _callback (challenge);
			return _Serializer._Serialize (_result);
		}

		Func<GKChallenge, Boolean> _shouldShowBannerForRemotelyCompletedChallenge__handler {
			set {
				UP_GKChallengeEventHandlerDelegate_set__shouldShowBannerForRemotelyCompletedChallenge__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__shouldShowBannerForRemotelyCompletedChallenge__handler_value_callback), value, this));}
		}

		/// <summary>
		/// Same serialized Boolean reply, for remotely completed challenges. The cast to
		/// Func&lt;GKChallenge, Boolean&gt; relies on the setter having registered a delegate of
		/// that type.
		/// </summary>
		static object _set__shouldShowBannerForRemotelyCompletedChallenge__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Func<GKChallenge, Boolean> _callback = _callbackGeneric as Func<GKChallenge, Boolean>;
			GKChallenge challenge = _ObjectCache._Create (typeof(GKChallenge), args ["challenge"] as String) as GKChallenge;
			var _result = _callback (challenge);
			return _Serializer._Serialize (_result);
		}
	}
}
