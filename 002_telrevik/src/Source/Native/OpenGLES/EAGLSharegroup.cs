/*
 * Wraps a native EAGLSharegroup object by uuid. It can bind an existing object through the helper
 * constructors or allocate one with the generic NSObject alloc/init, leaving _uuid null if no uuid
 * comes back. Its static constructor reads _CoreImageInit._initialized to force native setup
 * first.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.OpenGLES
{
	public class EAGLSharegroup : NSObject
	{
        #region NM
        

		#endregion
        
        #region CreationFunctions

        public EAGLSharegroup(_NewHelper helper) : base(helper)
        {
            
        }

        public EAGLSharegroup(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("EAGLSharegroup", uuid);
        }

        /// <summary>
        /// Allocates through the shared NSObject entry point using the class name; a null or empty
        /// uuid leaves the wrapper unbound.
        /// </summary>
        public EAGLSharegroup() : base(_newHelper)
        {
			string uuid = _IosBaseClass.UP_NSObject_alloc_init("EAGLSharegroup");
			
            if (uuid != null && uuid.Length > 0)
            {
				_Init("EAGLSharegroup", uuid);
            }
			else {
				_uuid = null;
			}
        }

        #endregion
		
        static EAGLSharegroup()
        {
            if(_CoreImageInit._initialized)
            {
				
            }
        }

        /// <summary>
        /// Asks the native runtime whether EAGLSharegroup instances respond to the selector;
        /// ClassExists uses "init" as that probe.
        /// </summary>
        public static bool InstancesRespondToSelector(string selectorName)
        {
            return NSObject.UP_NSObject_instancesRespondToSelector("EAGLSharegroup", selectorName);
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

		#endregion
		
		#region Class methods

		#endregion
		
		#region Instance methods
		

		#endregion
	}
}
