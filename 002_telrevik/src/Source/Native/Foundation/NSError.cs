/*
 * Wraps a native NSError by uuid; each read of code, domain or localizedDescription is a fresh
 * native call, so nothing is stored on the C# side.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Represents an NSError object.
	/// </summary>
	public class NSError : NSObject {
		[DllImport("__Internal")]
		protected static extern int UP_NSError_get_code(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_NSError_get_domain(string objUuid);

		[DllImport("__Internal")]
		protected static extern string UP_NSError_get_localizedDescription(string objUuid);

		public NSError(_IosBaseClass._NewHelper helper) : base(helper) {}
		public NSError(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("NSError", uuid); }
		/// <summary>
		/// Asks the native side to alloc/init an NSError; a null or empty uuid leaves the wrapper
		/// unbound, with Uuid null and nothing cached.
		/// </summary>
		public NSError() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("NSError");
			if (uuid != null && uuid.Length > 0) {
				_Init("NSError", uuid);
			} else {
				_uuid = null;
			}
		}

		public virtual int code {
			get {
				return UP_NSError_get_code(Uuid);
			}
		}

		public virtual string domain {
			get {
				return UP_NSError_get_domain(Uuid);
			}
		}

		public virtual string localizedDescription {
			get {
				return UP_NSError_get_localizedDescription(Uuid);
			}
		}
	}
}
