/*
 * Wraps a native CGColorSpace by uuid; the (helper, uuid) constructor, which _ObjectCache._Create
 * uses, registers the wrapper in the cache.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.CoreFoundation;

namespace TELREVIK.iOS.Native.CoreGraphics {
	/// <summary>
	/// Represents a CGColorSpace object.
	/// </summary>
	public class CGColorSpace : CFType {
		public CGColorSpace(_IosBaseClass._NewHelper helper) : base(helper) {}
		public CGColorSpace(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("CGColorSpace", uuid); }
	}
}
