/*
 * The static constructor runs once: core init, then native GameKit init and trial check on devices
 * only, then it sets _initialized.
 */
using TELREVIK.Core;
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals {
	class _GameKitInit {
		[DllImport("__Internal")]
		private static extern bool UP_GameKitXT_init();
		
		static internal bool _initialized = false;

	    static _GameKitInit() { 
			_initialized = false;
			CoreXT._Init();

			if(CoreXT.IsDevice) {
				UP_GameKitXT_init();
		    	CoreXT._CheckTrial();
			}
			
			_initialized = true;
		}
    }
}
