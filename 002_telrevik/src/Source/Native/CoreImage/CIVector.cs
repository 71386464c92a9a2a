/*
 * Wraps a native CIVector object that is identified on the managed side only by a uuid string.
 * Each allocating constructor calls a native alloc/init entry point, checks the returned uuid, and
 * either binds it through _Init or leaves _uuid null. Every instance accessor passes Uuid to a
 * matching native function. Point, rect and affine-transform values cross the boundary as strings
 * produced or read by _Serializer and mapped to the Unity types Vector2, Rect and Matrix4x4. The
 * static constructor reads _CoreImageInit._initialized so that native CoreImage setup has run
 * before the class is first used.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreImage
{
	public class CIVector : NSObject
	{
        #region NM
        
		/// <summary>
		/// "__Internal" resolves each entry point inside the app binary itself rather than in a
		/// separate library; native objects are always named by their uuid string in these calls.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "UP_CIVector_CGAffineTransformValue")]
		protected static extern string UP_CIVector_CGAffineTransformValue(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_CGPointValue")]
		protected static extern string UP_CIVector_CGPointValue(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_CGRectValue")]
		protected static extern string UP_CIVector_CGRectValue(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_count")]
		protected static extern uint UP_CIVector_count(string objUuid);

		/// <summary>
		/// Structured arguments arrive as serialized strings, so the native side must parse the
		/// same format _Serializer writes.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithCGAffineTransform_")]
		protected static extern string UP_CIVector_alloc_initWithCGAffineTransform_(string className, string r);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithCGPoint_")]
		protected static extern string UP_CIVector_alloc_initWithCGPoint_(string className, string p);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithCGRect_")]
		protected static extern string UP_CIVector_alloc_initWithCGRect_(string className, string r);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithString_")]
		protected static extern string UP_CIVector_alloc_initWithString_(string className, string representation);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithX_")]
		protected static extern string UP_CIVector_alloc_initWithX_(string className, float x);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithX_Y_")]
		protected static extern string UP_CIVector_alloc_initWithX_Y_(string className, float x, float y);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithX_Y_Z_")]
		protected static extern string UP_CIVector_alloc_initWithX_Y_Z_(string className, float x, float y, float z);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_alloc_initWithX_Y_Z_W_")]
		protected static extern string UP_CIVector_alloc_initWithX_Y_Z_W_(string className, float x, float y, float z, float w);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_stringRepresentation")]
		protected static extern string UP_CIVector_stringRepresentation(string objUuid);

		/// <summary>
		/// The index is passed through unchecked; what an out-of-range index returns is decided
		/// natively.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "UP_CIVector_valueAtIndex_")]
		protected static extern float UP_CIVector_valueAtIndex_(string objUuid, uint index);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_W")]
		protected static extern float UP_CIVector_W(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_X")]
		protected static extern float UP_CIVector_X(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_Y")]
		protected static extern float UP_CIVector_Y(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_CIVector_Z")]
		protected static extern float UP_CIVector_Z(string objUuid);
        
        #endregion
        
        #region CreationFunctions

        /// <summary>
        /// Neither allocates a native object nor calls _Init, so the caller is responsible for
        /// binding a uuid afterwards.
        /// </summary>
        public CIVector(_NewHelper helper) : base(helper)
        {
            
        }

        /// <summary>
        /// Binds an already existing native object by its uuid instead of allocating a new one.
        /// </summary>
        public CIVector(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("CIVector", uuid);
        }

        /// <summary>
        /// Uses the generic NSObject alloc/init entry point with the class name, so the native
        /// vector has no components set here.
        /// </summary>
        public CIVector() : base(_newHelper)
        {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("CIVector");
			
            // A null or empty uuid means nothing was bound; _uuid is set to null instead of
            // calling _Init, and each constructor below repeats this check.
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        /// <summary>
        /// The matrix is serialized to a string before the call; the native side builds the vector
        /// from that text.
        /// </summary>
        public CIVector(Matrix4x4 r) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithCGAffineTransform_("CIVector", _Serializer._Serialize(r));
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public CIVector(Vector2 p) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithCGPoint_("CIVector", _Serializer._Serialize(p));
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public CIVector(Rect r) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithCGRect_("CIVector", _Serializer._Serialize(r));
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        /// <summary>
        /// The representation is forwarded unchanged; its format is checked, if at all, only by the
        /// native initializer.
        /// </summary>
        public CIVector(string representation) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithString_("CIVector", representation);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public CIVector(float x) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithX_("CIVector", x);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        /// <summary>
        /// The constructor used fixes the component count, for example new CIVector(1f, 2f) calls
        /// UP_CIVector_alloc_initWithX_Y_ and Count() then reports what the native vector holds.
        /// </summary>
        public CIVector(float x, float y) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithX_Y_("CIVector", x, y);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public CIVector(float x, float y, float z) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithX_Y_Z_("CIVector", x, y, z);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public CIVector(float x, float y, float z, float w) : base(_newHelper)
        {
			string uuid = UP_CIVector_alloc_initWithX_Y_Z_W_("CIVector", x, y, z, w);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("CIVector", uuid);
            }
			else {
				_uuid = null;
			}
        }
		#endregion
		
        /// <summary>
        /// The empty if body is intentional: reading the static field forces _CoreImageInit's
        /// static constructor to run first, so native setup precedes any use of this class.
        /// </summary>
        static CIVector()
        {
            if(_CoreImageInit._initialized)
            {
				
            }
        }

        /// <summary>
        /// Asks the native runtime whether instances of CIVector respond to the given selector
        /// name.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("CIVector", selectorName);
        }

        public static bool ClassExists
        {
            get
            {
                // Answering for "init" serves as the test that the native class is available at
                // all.
                return InstancesRespondToSelector("init");
            }
        }
		
		#region Class properties

		#endregion
		
		#region Interface properties

		#endregion
		
		#region Class methods

		#endregion
		
		#region Instance methods
		
		/// <summary>
		/// The native string is deserialized and unboxed; if _Deserialize returns null this throws
		/// NullReferenceException, and if it returns another type it throws InvalidCastException.
		/// </summary>
		public virtual Matrix4x4 CGAffineTransformValue()
		{
			return (Matrix4x4) _Serializer._Deserialize(UP_CIVector_CGAffineTransformValue(Uuid));
		}

		public virtual Vector2 CGPointValue()
		{
			return (Vector2) _Serializer._Deserialize(UP_CIVector_CGPointValue(Uuid));
		}

		public virtual Rect CGRectValue()
		{
			return (Rect) _Serializer._Deserialize(UP_CIVector_CGRectValue(Uuid));
		}

		/// <summary>
		/// Reported by the native object; vectors built with one to four floats are expected to
		/// differ here.
		/// </summary>
		public virtual uint Count()
		{
			return UP_CIVector_count(Uuid);
		}

		public virtual string StringRepresentation()
		{
			return UP_CIVector_stringRepresentation(Uuid);
		}

		public virtual float ValueAtIndex(uint index)
		{
			return UP_CIVector_valueAtIndex_(Uuid, index);
		}

		/// <summary>
		/// The single-letter getters each read one component natively and do not consult Count()
		/// first.
		/// </summary>
		public virtual float W()
		{
			return UP_CIVector_W(Uuid);
		}

		public virtual float X()
		{
			return UP_CIVector_X(Uuid);
		}

		public virtual float Y()
		{
			return UP_CIVector_Y(Uuid);
		}

		public virtual float Z()
		{
			return UP_CIVector_Z(Uuid);
		}

		#endregion
	}
}
