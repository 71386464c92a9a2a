using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.Internals {
	/// <summary>
	/// Base of the C# implementations of native protocols (delegates, listeners). The native side makes an
	/// object of the native helper class className that forwards each protocol method to the handler set for it.
	/// </summary>
	public abstract class _IosBaseDelegate : NSObject {
		[DllImport("__Internal")]
		public static extern void UP_ProtocolBase_add_optionals(string objUuid, string optionals);

		protected _IosBaseDelegate(_NewHelper helper) : base(helper) {}

		protected _IosBaseDelegate(_NewHelper helper, string className) : base(helper) {
			string uuid = UP_NSObject_alloc_init(className);
			if (uuid != null && uuid.Length > 0) {
				_Init(className, uuid);
				_InitImplementedMethods();
			} else {
				_uuid = null;
			}
		}

		/// <summary>
		/// Sets the native handlers of the protocol methods that a subclass implements.
		/// </summary>
		protected virtual void _InitImplementedMethods() {
		}
	}
}
