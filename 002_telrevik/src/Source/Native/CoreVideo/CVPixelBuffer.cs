/*
 * Wraps a native CVPixelBuffer by uuid as a CVImageBuffer subclass, with only helper-based
 * constructors and a static constructor that forces _CoreImageInit setup.
 */
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreVideo
{
	public class CVPixelBuffer : CVImageBuffer
	{
        #region NM
        

		#endregion
        
        #region CreationFunctions

        public CVPixelBuffer(_NewHelper helper) : base(helper)
        {
            
        }

        /// <summary>
        /// Binds the given uuid under the name "CVPixelBuffer" after the base constructors run.
        /// </summary>
        public CVPixelBuffer(_NewHelper helper, string uuid) : base(helper)
        {
            _Init("CVPixelBuffer", uuid);
        }

        #endregion
		
        static CVPixelBuffer()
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
