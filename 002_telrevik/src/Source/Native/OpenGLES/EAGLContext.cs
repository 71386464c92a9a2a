/*
 * Wraps a native EAGLContext object by uuid and a small enum for the rendering API it is created
 * with. Constructors allocate natively and bind the returned uuid, or leave _uuid null if none
 * comes back. Object-valued results such as the current context and the sharegroup come back as
 * uuids and are turned into wrappers through _ObjectCache._Create. Null wrapper arguments are sent
 * as empty strings. As with the other wrappers, the static constructor touches _CoreImageInit so
 * native setup runs first.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.OpenGLES
{
    /// <summary>
    /// The numeric values are what cross the boundary: the constructors send them as int and API
    /// casts the native int back.
    /// </summary>
    public enum EAGLRenderingAPI: int
    {
        S1 = 1,
        S2 = 2,
    }

	public class EAGLContext : NSObject
	{
        #region NM
        
		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_currentContext")]
		protected static extern string UP_EAGLContext_currentContext();

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_setCurrentContext_")]
		protected static extern bool UP_EAGLContext_setCurrentContext_(string context);

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_get_API")]
		protected static extern int UP_EAGLContext_get_API(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_get_sharegroup")]
		protected static extern string UP_EAGLContext_get_sharegroup(string objUuid);

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_alloc_initWithAPI_")]
		protected static extern string UP_EAGLContext_alloc_initWithAPI_(string className, int api);

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_alloc_initWithAPI_sharegroup_")]
		protected static extern string UP_EAGLContext_alloc_initWithAPI_sharegroup_(string className, int api, string sharegroup);

		[DllImport("__Internal", EntryPoint = "UP_EAGLContext_presentRenderbuffer_")]
		protected static extern bool UP_EAGLContext_presentRenderbuffer_(string objUuid, uint target);
        
        #endregion
        
        #region CreationFunctions

        public EAGLContext(_NewHelper helper) : base(helper)
        {
            
        }

        public EAGLContext(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("EAGLContext", uuid);
        }

        public EAGLContext() : base(_newHelper)
        {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("EAGLContext");
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("EAGLContext", uuid);
            }
			else {
				_uuid = null;
			}
        }

        /// <summary>
        /// The enum is cast to int for the native initializer; an out-of-range value is passed on
        /// unchanged.
        /// </summary>
        public EAGLContext(EAGLRenderingAPI api) : base(_newHelper)
        {
			string uuid = UP_EAGLContext_alloc_initWithAPI_("EAGLContext", (int) api);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("EAGLContext", uuid);
            }
			else {
				_uuid = null;
			}
        }

        public EAGLContext(EAGLRenderingAPI api, EAGLSharegroup sharegroup) : base(_newHelper)
        {
			// A null sharegroup is sent as an empty string rather than null.
			string uuid = UP_EAGLContext_alloc_initWithAPI_sharegroup_("EAGLContext", (int) api, sharegroup == null ? "" : sharegroup.Uuid);
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("EAGLContext", uuid);
            }
			else {
				_uuid = null;
			}
        }
		#endregion
		
        static EAGLContext()
        {
            if(_CoreImageInit._initialized)
            {
				
            }
        }

        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("EAGLContext", selectorName);
        }

        public static bool ClassExists
        {
            get
            {
                return InstancesRespondToSelector("init");
            }
        }
		
		#region Class properties

		#endregion
		
		#region Interface properties

		public virtual EAGLRenderingAPI API
		{
			get
			{
				int ret = UP_EAGLContext_get_API(Uuid);
				// Casting an int with no named member still succeeds and yields an unnamed enum
				// value, so callers should not assume the result is S1 or S2.
				return (EAGLRenderingAPI) ret;
			}		
		}

		public virtual EAGLSharegroup sharegroup
		{
			get
			{
				string uuid = UP_EAGLContext_get_sharegroup(Uuid);
				// The as cast yields null if _Create returns nothing or an object that is not an
				// EAGLSharegroup.
				return _ObjectCache._Create(typeof(EAGLSharegroup), uuid) as EAGLSharegroup;
			}		
		}

		#endregion
		
		#region Class methods

		/// <summary>
		/// Static: it reads the native current context, not this instance, and wraps the returned
		/// uuid through the object cache.
		/// </summary>
		public static EAGLContext CurrentContext()
		{
			string nativeReturn = UP_EAGLContext_currentContext();
			return _ObjectCache._Create(typeof(EAGLContext), nativeReturn) as EAGLContext;
		}

		public static bool SetCurrentContext(EAGLContext context)
		{
			// Passing null sends an empty string; the native bool result is returned as is.
			return UP_EAGLContext_setCurrentContext_(context == null ? "" : context.Uuid);
		}

		#endregion
		
		#region Instance methods
		
		/// <summary>
		/// target is passed through unchecked as a uint, and the native bool result is returned.
		/// </summary>
		public virtual bool PresentRenderbuffer(uint target)
		{
			return UP_EAGLContext_presentRenderbuffer_(Uuid, target);
		}

		#endregion
	}
}
