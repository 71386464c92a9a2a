/*
 * Flags-marked int player connection states: Unknown 0, Connected 1, Disconnected 2.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	[FlagsAttribute]
	public enum GKPlayerConnectionState : int {
		Connected = 1,
		Disconnected = 2,
		Unknown = 0
	}
}
