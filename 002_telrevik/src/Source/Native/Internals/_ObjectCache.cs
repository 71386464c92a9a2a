using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace TELREVIK.iOS.Native.Internals {
	/// <summary>
	/// Keeps one C# wrapper per native object (by uuid) and makes the wrappers of objects that come from the native side.
	/// </summary>
	public static class _ObjectCache {
		static readonly object _lock = new object();
		static readonly Dictionary<string, _IosBaseClass> _objects = new Dictionary<string, _IosBaseClass>();
		static readonly Type[] _ctorSignature = new Type[] { typeof(_IosBaseClass._NewHelper), typeof(string) };

		/// <summary>
		/// Returns the wrapper of the native object uuid as an instance of type: the one already made when it is one,
		/// otherwise a new one made through the type's (_IosBaseClass._NewHelper, string uuid) constructor.
		/// Returns null for a null or empty uuid, and when no instance of type can be made: an abstract type, or a
		/// delegate type (their (helper, string) constructor takes a native class name; they are made on the C# side only).
		/// </summary>
		public static _IosBaseClass _Create(Type type, string uuid) {
			if (uuid == null || uuid.Length == 0) {
				return null;
			}
			lock (_lock) {
				_IosBaseClass obj;
				if (_objects.TryGetValue(uuid, out obj) && (type == null || type.IsInstanceOfType(obj))) {
					return obj;
				}
			}
			if (type == null || type.IsAbstract || !typeof(_IosBaseClass).IsAssignableFrom(type) || typeof(_IosBaseDelegate).IsAssignableFrom(type)) {
				return null;
			}
			var ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, _ctorSignature, null);
			if (ctor == null) {
				throw new MissingMethodException(type.FullName + " has no (_IosBaseClass._NewHelper, string) constructor");
			}
			try {
				return ctor.Invoke(new object[] { _IosBaseClass._newHelper, uuid }) as _IosBaseClass;
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void _Add(_IosBaseClass obj) {
			lock (_lock) {
				_objects[obj.Uuid] = obj;
			}
		}
	}
}
