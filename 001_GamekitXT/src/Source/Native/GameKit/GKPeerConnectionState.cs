/*
 * Int-backed peer connection states numbered 0 to 4, listed out of value order.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKPeerConnectionState : int {
		Available = 0,
		Connected = 2,
		Connecting = 4,
		Disconnected = 3,
		Unavailable = 1
	}
}
