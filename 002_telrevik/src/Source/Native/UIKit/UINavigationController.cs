/*
 * C# handle for a native UINavigationController, derived from the UIViewController wrapper. Its
 * constructors work the same way: allocate through the bridge, wrap a given uuid, or only pass the
 * helper on.
 */
using System;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.UIKit {
	/// <summary>
	/// Represents an UINavigationController object.
	/// </summary>
	public class UINavigationController : UIViewController {
		public UINavigationController(_IosBaseClass._NewHelper helper) : base(helper) {}
		public UINavigationController(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("UINavigationController", uuid); }
		/// <summary>
		/// base(_newHelper) reaches UIViewController's helper constructor, which only passes the
		/// helper on, so the only object allocated is the one created below.
		/// </summary>
		public UINavigationController() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("UINavigationController");
			if (uuid != null && uuid.Length > 0) {
				_Init("UINavigationController", uuid);
			} else {
				_uuid = null;
			}
		}
	}
}
