using System;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals {
	/// <summary>
	/// Base of every C# wrapper of a native object. A wrapper knows its native object by the uuid
	/// that the native side gave it; there is at most one wrapper per uuid (see _ObjectCache).
	/// </summary>
	public abstract class _IosBaseClass {
		/// <summary>
		/// Tag type of the constructors that only make the C# side of an object. For internal use only.
		/// </summary>
		public struct _NewHelper {
		}

		/// <summary>
		/// The tag passed to the base constructors by the bindings' own constructors.
		/// </summary>
		public static readonly _NewHelper _newHelper = new _NewHelper();

		[DllImport("__Internal")]
		public static extern string UP_NSObject_alloc_init(string className);

		[DllImport("__Internal")]
		public static extern bool UP_NSObject_instancesRespondToSelector(string className, string selectorName);

		protected string _uuid;

		protected _IosBaseClass(_NewHelper helper) {
		}

		/// <summary>
		/// The uuid of the native object this wrapper stands for, or null when it has none.
		/// </summary>
		public string Uuid {
			get {
				return _uuid;
			}
		}

		/// <summary>
		/// Binds this wrapper to the native object uuid (from alloc/init or obtained from other objects).
		/// </summary>
		protected void _Init(string className, string uuid) {
			if (uuid == null || uuid.Length == 0) {
				_uuid = null;
				return;
			}
			_uuid = uuid;
			_ObjectCache._Add(this);
		}
	}
}
