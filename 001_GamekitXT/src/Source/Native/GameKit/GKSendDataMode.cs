/*
 * Int-backed session send mode: Reliable is 0, Unreliable is 1.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKSendDataMode : int {
		Reliable = 0,
		Unreliable = 1
	}
}
