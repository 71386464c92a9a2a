/*
 * Unsigned, flags-marked match types: PeerToPeer 0, Hosted 1, TurnBased 2.
 */
using System;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	[FlagsAttribute]
	public enum GKMatchType : uint {
		Hosted = 1,
		PeerToPeer = 0,
		TurnBased = 2
	}
	
}
