/*
 * Int-backed GameKit error codes, listed alphabetically rather than by value.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	/// <summary>
	/// Values cover 1 through 25 with no gaps and no zero member, so default(GKErrorCode) matches
	/// no named code.
	/// </summary>
	public enum GKErrorCode : int {
		AuthenticationInProgress = 7,
		Cancelled = 2,
		ChallengeInvalid = 19,
		CommunicationsFailure = 3,
		GameUnrecognized = 15,
		InvalidCredentials = 5,
		InvalidParameter = 17,
		InvalidPlayer = 8,
		InvitationsDisabled = 25,
		MatchRequestInvalid = 13,
		NotAuthenticated = 6,
		NotSupported = 16,
		ParentalControlsBlocked = 10,
		PlayerStatusExceedsMaximumLength = 11,
		PlayerStatusInvalid = 12,
		ScoreNotSet = 9,
		TurnBasedInvalidParticipant = 22,
		TurnBasedInvalidState = 24,
		TurnBasedInvalidTurn = 23,
		TurnBasedMatchDataTooLarge = 20,
		TurnBasedTooManySessions = 21,
		Underage = 14,
		Unknown = 1,
		UnexpectedConnection = 18,
		UserDenied = 4
	}
}
