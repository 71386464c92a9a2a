/*
 * Unsigned peer picker connection types: Online is 1, Nearby is 2, and no member is 0.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKPeerPickerConnectionType : uint {
		Nearby = 2,
		Online = 1
	}
}
