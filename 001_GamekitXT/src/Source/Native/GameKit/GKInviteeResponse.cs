/*
 * Int-backed invitee responses, Accepted at 0 through NoAnswer at 5, listed out of value order.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKInviteeResponse : int {
		Accepted = 0,
		Declined = 1,
		Failed = 2,
		Incompatible = 3,
		NoAnswer = 5,
		UnableToConnect = 4
	}
}
