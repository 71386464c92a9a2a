/*
 * Wraps a native CVImageBuffer by uuid as a CVBuffer subclass; it can only be bound to an existing
 * object, and its static constructor forces _CoreImageInit to run first.
 */
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreVideo
{
	public class CVImageBuffer : CVBuffer
	{
        #region NM
        

		#endregion
        
        #region CreationFunctions

        public CVImageBuffer(_NewHelper helper) : base(helper)
        {
            
        }

        /// <summary>
        /// Passes the helper to the base constructor, then binds the uuid under "CVImageBuffer".
        /// </summary>
        public CVImageBuffer(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("CVImageBuffer", uuid);
        }

        #endregion
		
        static CVImageBuffer()
        {
            if(_CoreImageInit._initialized)
            {
				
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
