/*
 * Int-backed Game Center view states; Default is -1, the others run 0 to 2.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKGameCenterViewControllerState : int {
		Challenges = 2,
		Default = -1,
		Leaderboards = 0,
		Achievements = 1
	}
}
