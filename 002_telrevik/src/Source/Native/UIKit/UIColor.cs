/*
 * C# handle for a native UIColor. The parameterless constructor has the bridge allocate one and
 * keeps its uuid. The helper constructors either skip _Init or pass it a given uuid.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.UIKit {
	/// <summary>
	/// Represents an UIColor object.
	/// </summary>
	public class UIColor : NSObject {
		public UIColor(_IosBaseClass._NewHelper helper) : base(helper) {}
		public UIColor(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("UIColor", uuid); }
		public UIColor() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("UIColor");
			if (uuid != null && uuid.Length > 0) {
				_Init("UIColor", uuid);
			} else {
				// A null or empty uuid means no native object came back.
				_uuid = null;
			}
		}
	}
}
