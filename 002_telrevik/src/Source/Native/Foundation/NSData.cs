using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// Represents an NSData object: the bytes that GKMatch, GKSession and GKTurnBasedMatch send and receive.
	/// </summary>
	public class NSData : NSObject {
		[DllImport("__Internal")]
		protected static extern string UP_NSData_alloc_initWithBase64EncodedString_options_(string className, string base64String, uint options);

		[DllImport("__Internal")]
		protected static extern string UP_NSData_base64EncodedStringWithOptions_(string objUuid, uint options);

		[DllImport("__Internal")]
		protected static extern uint UP_NSData_get_length(string objUuid);

		public NSData(_IosBaseClass._NewHelper helper) : base(helper) {}
		public NSData(_IosBaseClass._NewHelper helper, string uuid) : base(helper) { _Init("NSData", uuid); }
		public NSData() : base(_IosBaseClass._newHelper) {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("NSData");
			if (uuid != null && uuid.Length > 0) {
				_Init("NSData", uuid);
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// Makes a native NSData object holding a copy of bytes; null for null.
		/// </summary>
		public static NSData FromByteArray(byte[] bytes) {
			if (bytes == null) {
				return null;
			}
			string uuid = UP_NSData_alloc_initWithBase64EncodedString_options_("NSData", Convert.ToBase64String(bytes), 0);
			return _ObjectCache._Create(typeof(NSData), uuid) as NSData;
		}

		/// <summary>
		/// Returns a copy of the bytes of this NSData object.
		/// </summary>
		public virtual byte[] ToByteArray() {
			string base64 = UP_NSData_base64EncodedStringWithOptions_(Uuid, 0);
			return base64 == null ? new byte[0] : Convert.FromBase64String(base64);
		}

		public virtual uint length {
			get {
				return UP_NSData_get_length(Uuid);
			}
		}
	}
}
