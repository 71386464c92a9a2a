/*
 * Int-backed leaderboard time scope, marked as flags, with Today as 0.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	[FlagsAttribute]
	public enum GKLeaderboardTimeScope : int {
		AllTime = 2,
		Today = 0,
		Week = 1
	}
}
