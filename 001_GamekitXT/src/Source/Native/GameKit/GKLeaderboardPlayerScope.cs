/*
 * Int-backed leaderboard player scope: Global is 0, FriendsOnly is 1.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKLeaderboardPlayerScope : int {
		FriendsOnly = 1,
		Global = 0
	}
}
