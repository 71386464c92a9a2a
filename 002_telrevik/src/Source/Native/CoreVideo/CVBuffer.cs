/*
 * Wraps a native CVBuffer by uuid, offering only the two helper-based constructors; its static
 * constructor reads _CoreImageInit._initialized so native setup runs before first use.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.CoreFoundation;

namespace TELREVIK.iOS.Native.CoreVideo
{
	public class CVBuffer : CFType
	{
        #region NM
        

		#endregion
        
        #region CreationFunctions

        public CVBuffer(_NewHelper helper) : base(helper)
        {
            
        }

        /// <summary>
        /// Binds an existing native object under the class name "CVBuffer"; no allocation happens
        /// here.
        /// </summary>
        public CVBuffer(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("CVBuffer", uuid);
        }

        #endregion
		
        static CVBuffer()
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
