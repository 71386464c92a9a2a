using System;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation {
	/// <summary>
	/// Base of the wrappers of Core Foundation style objects (CGImage, CGColor, CVBuffer, ...).
	/// </summary>
	public class CFType : _IosBaseClass {
		public CFType(_IosBaseClass._NewHelper helper) : base(helper) {}
		public CFType(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("CFType", uuid); }
	}
}
