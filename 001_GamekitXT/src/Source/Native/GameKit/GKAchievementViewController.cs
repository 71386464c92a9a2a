/*
 * Wraps a native GameKit achievement view controller, identified by a uuid string, and turns its
 * delegate's finish callback into a .NET DidFinish event. The first subscription creates one
 * private delegate object and installs it on the native controller through the achievementDelegate
 * property. Each handler is then added to that object. When the native side reports that the view
 * finished, that object raises every subscribed handler with the controller as sender.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
namespace TELREVIK.iOS.Native.GameKit {
	public class GKAchievementViewController : GKGameCenterViewController {

		#region External

		[DllImport("__Internal")]
		protected extern static string UP_GKAchievementViewController_get_achievementDelegate(string objUuid);

		[DllImport("__Internal")]
		protected extern static void UP_GKAchievementViewController_set_achievementDelegate(string objUuid, string value);
		#endregion



		/// <summary>
		/// Builds only the managed wrapper; no native object is allocated or attached.
		/// </summary>
		public GKAchievementViewController (_IosBaseClass._NewHelper helper) : base (helper) {}

		public GKAchievementViewController (_IosBaseClass._NewHelper helper, string uuid) : base (helper) {
			_Init ("GKAchievementViewController", uuid);}
		/// <summary>
		/// Allocates a new native instance. If the native side returns a null or empty uuid, _uuid
		/// is left null and _Init is not run.
		/// </summary>
		public GKAchievementViewController () : base (_IosBaseClass._newHelper) {
			var uuid = _IosBaseClass.UP_NSObject_alloc_init ("GKAchievementViewController");
			if (uuid != null && uuid.Length > 0) {
				_Init ("GKAchievementViewController", uuid);} else {
				this._uuid = null;
			}
		}

		static GKAchievementViewController () {
			// Reading the flag makes _GameKitInit's static initialisation run before this type is
			// first used; the branch body is empty because only the read matters.
			if (_GameKitInit._initialized) {}
		}

		GKAchievementViewController._GKAchievementViewControllerDelegate _achievementDelegate;
		public event EventHandler<EventArgs> DidFinish {
			add {
				if (_achievementDelegate == null) {
					_achievementDelegate = new GKAchievementViewController._GKAchievementViewControllerDelegate ();}
				// Skips the native setter when the private delegate is already installed. If other
				// code has replaced the delegate, the next subscription installs the private one
				// again.
				if (achievementDelegate != _achievementDelegate) {
					achievementDelegate = _achievementDelegate;
				}

				_achievementDelegate._DidFinishHandlers += value;
			}
			// Removing handlers leaves the private delegate installed; with no handlers left, its
			// DidFinish does nothing.
			remove {
				if (_achievementDelegate != null) {
					_achievementDelegate._DidFinishHandlers -= value;
				}
			}

		}

		#region static methods
		public static Boolean InstancesRespondToSelector (String selectorName) {
			return NSObject.UP_NSObject_instancesRespondToSelector ("GKAchievementViewController", selectorName);}

		public static Boolean ClassExists {
			get {
				return InstancesRespondToSelector ("init");}
		}
		#endregion


		#region properties

		public virtual GKAchievementViewControllerDelegate achievementDelegate {
			get {
				String _result = UP_GKAchievementViewController_get_achievementDelegate (this.Uuid);
				return _ObjectCache._Create (typeof(GKAchievementViewControllerDelegate), _result) as GKAchievementViewControllerDelegate;
			}
			set {
				UP_GKAchievementViewController_set_achievementDelegate (this.Uuid, value == null ? "" : value.Uuid);}
		}
		#endregion

		internal class _GKAchievementViewControllerDelegate : GKAchievementViewControllerDelegate {
			internal EventHandler<EventArgs> _DidFinishHandlers;

			public _GKAchievementViewControllerDelegate () : base () {}

			public override void DidFinish (GKAchievementViewController viewController) {
				if (_DidFinishHandlers != null) {
					_DidFinishHandlers (viewController, EventArgs.Empty);
				}
			}
		}
	}
}
