/*
 * Int-backed challenge states, from Invalid (0) through Declined (3).
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKChallengeState : int {
		Completed = 2,
		Declined = 3,
		Invalid = 0,
		Pending = 1
	}
}
