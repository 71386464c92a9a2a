/*
 * Int-backed match send mode: Reliable is 0, Unreliable is 1.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;


namespace TELREVIK.iOS.Native.GameKit {
	public enum GKMatchSendDataMode : int {
		Reliable = 0,
		Unreliable = 1,
	}
}
