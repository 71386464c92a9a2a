/*
 * Base class for managed objects that act as the native achievement view controller's delegate.
 * The constructor names the native class, and initialisation binds the abstract DidFinish to a
 * native handler slot. When the native side calls back, the static adapter rebuilds the controller
 * wrapper from its uuid and invokes DidFinish.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.GameKit {
	public abstract class GKAchievementViewControllerDelegate : _IosBaseDelegate {
		/// <summary>
		/// Keeps a reference to the bound DidFinish delegate for as long as this object lives.
		/// </summary>
		Action<GKAchievementViewController> _achievementViewControllerDidFinish__handler_ref;

		#region External
		[DllImport("__Internal")]
		protected extern static void UP_GKAchievementViewControllerDelegate_set__achievementViewControllerDidFinish__handler(string objUuid, string value);
		#endregion

		public abstract void DidFinish (GKAchievementViewController viewController);

		public GKAchievementViewControllerDelegate () : base (_IosBaseClass._newHelper, "UP_GKAchievementViewControllerDelegate") {}

		protected GKAchievementViewControllerDelegate (_IosBaseClass._NewHelper helper, string className) : base (helper, className) {}

		static GKAchievementViewControllerDelegate () {
			if (_GameKitInit._initialized) {}
		}

		protected override void _InitImplementedMethods () {
			base._InitImplementedMethods ();
			_achievementViewControllerDidFinish__handler_ref = new Action<GKAchievementViewController> (this.DidFinish);
			_achievementViewControllerDidFinish__handler = _achievementViewControllerDidFinish__handler_ref;
		}

		Action<GKAchievementViewController> _achievementViewControllerDidFinish__handler {
			set {
				// Registers the delegate with _CallbackCache, with this object as owner and the
				// static adapter that unpacks native arguments, then passes the returned key to
				// the native slot. A null value is sent as an empty string.
				UP_GKAchievementViewControllerDelegate_set__achievementViewControllerDidFinish__handler (this.Uuid, value == null ? "" : _CallbackCache._Add (new _CallbackCache.HelperDelegate (_set__achievementViewControllerDidFinish__handler_value_callback), value, this));}
		}

		static object _set__achievementViewControllerDidFinish__handler_value_callback (Delegate _callbackGeneric, Dictionary<String, Object> args) {
			Action<GKAchievementViewController> _callback = _callbackGeneric as Action<GKAchievementViewController>;
			GKAchievementViewController viewController = _ObjectCache._Create (typeof(GKAchievementViewController), args ["viewController"] as String) as GKAchievementViewController;
			_callback (viewController);
			// DidFinish returns nothing, so the native side receives null.
			return null;
		}
	}
}
