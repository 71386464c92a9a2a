/*
 * Wraps a native CGColor by uuid; the (helper, uuid) constructor, which _ObjectCache._Create uses,
 * registers it in the cache.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.CoreFoundation;

namespace TELREVIK.iOS.Native.CoreGraphics {
	/// <summary>
	/// Represents a CGColor object.
	/// </summary>
	public class CGColor : CFType {
		public CGColor(_IosBaseClass._NewHelper helper) : base(helper) {}
		public CGColor(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("CGColor", uuid); }
	}
}
