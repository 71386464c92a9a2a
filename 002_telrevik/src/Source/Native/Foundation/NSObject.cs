using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Represents an NSObject object.
	/// </summary>
	public class NSObject : _IosBaseClass {
		public NSObject(_IosBaseClass._NewHelper helper) : base(helper) {}
		public NSObject(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("NSObject", uuid); }
		public NSObject() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("NSObject");
			if (uuid != null && uuid.Length > 0) {
				_Init("NSObject", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// C# mirror for Objective-C 'instancesRespondToSelector:' class selector.
		/// </summary>
		public static bool InstancesRespondToSelector(string selectorName) {
			return UP_NSObject_instancesRespondToSelector("NSObject", selectorName);
		}

		/// <summary>
		/// Check whether this type exists on the underlying iOS system.
		/// </summary>
		public static bool ClassExists {
			get {
				return InstancesRespondToSelector("init");
			}
		}
	}
}
