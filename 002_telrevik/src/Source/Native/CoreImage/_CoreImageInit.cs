/*
 * Performs one-time native setup for the CoreImage bindings inside a static constructor and
 * exposes a flag whose read by other wrappers triggers that setup.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.CoreImage;

namespace TELREVIK.iOS.Native.Internals
{
    internal class _CoreImageInit
    {
        internal static bool _initialized = false;

        #region NM
        
        [DllImport ("__Internal", EntryPoint="UP_CoreImageXT_init")]
        private static extern bool UP_CoreImageXT_init();
		
        #endregion

        static _CoreImageInit()
        {
            CoreXT._Init();
			
			// The native init and trial check run only on a device; _initialized is set true in
			// both cases.
			if (CoreXT.IsDevice) {
				UP_CoreImageXT_init();
				
			    CoreXT._CheckTrial();
			}
            _initialized = true;
        }
    }
}
