using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Represents an NSURL object.
	/// </summary>
	public class NSURL : NSObject {
		[DllImport("__Internal")]
		protected static extern string UP_NSURL_URLWithString_(string URLString);

		[DllImport("__Internal")]
		protected static extern string UP_NSURL_get_absoluteString(string objUuid);

		public NSURL(_IosBaseClass._NewHelper helper) : base(helper) {}
		public NSURL(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("NSURL", uuid); }
		public NSURL() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("NSURL");
			if (uuid != null && uuid.Length > 0) {
				_Init("NSURL", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// C# mirror for Objective-C 'URLWithString:' class selector; null when URLString is not a valid URL.
		/// </summary>
		public static NSURL URLWithString(string URLString) {
			string uuid = UP_NSURL_URLWithString_(URLString);
			return _ObjectCache._Create(typeof(NSURL), uuid) as NSURL;
		}

		public virtual string absoluteString {
			get {
				return UP_NSURL_get_absoluteString(Uuid);
			}
		}
	}
}
