/*
 * C# handle for a native UIImage. The parameterless constructor has the bridge allocate one and
 * keeps its uuid. The helper constructors either skip _Init or pass it a given uuid.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.UIKit {
	/// <summary>
	/// Represents an UIImage object.
	/// </summary>
	public class UIImage : NSObject {
		public UIImage(_IosBaseClass._NewHelper helper) : base(helper) {}
		public UIImage(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("UIImage", uuid); }
		public UIImage() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("UIImage");
			if (uuid != null && uuid.Length > 0) {
				_Init("UIImage", uuid);
			} else {
				// A null or empty uuid means no native object came back.
				_uuid = null;
			}
		}
	}
}
