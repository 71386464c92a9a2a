/*
 * C# handle for a native UIViewController. The parameterless constructor has the bridge allocate
 * one and keeps its uuid. The helper constructors either skip _Init or pass it a given uuid.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.UIKit {
	/// <summary>
	/// Represents an UIViewController object.
	/// </summary>
	public class UIViewController : NSObject {
		public UIViewController(_IosBaseClass._NewHelper helper) : base(helper) {}
		public UIViewController(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("UIViewController", uuid); }
		public UIViewController() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("UIViewController");
			if (uuid != null && uuid.Length > 0) {
				_Init("UIViewController", uuid);
			} else {
				// A null or empty uuid means no native object came back.
				_uuid = null;
			}
		}
	}
}
