/*
 * Defines integer-backed enumerations for session modes, voice chat errors and player states, and
 * for turn-based exchange, match and participant statuses and match outcomes; every member except
 * those of GKSessionMode has an explicit value.
 */
using System;
using TELREVIK.iOS.Native;

namespace TELREVIK.iOS.Native.GameKit
{
	/// <summary>
	/// Members take implicit values Server 0, Client 1, Peer 2, so reordering or inserting members
	/// changes their numbers.
	/// </summary>
	public enum GKSessionMode
	{
		Server,
		Client,
		Peer
	}//	enum GKSessionMode

	public enum GKVoiceChatServiceError
	{
		/// <summary>
		/// Codes run consecutively from 32000 to 32016; casting any other integer yields an unnamed
		/// value rather than failing.
		/// </summary>
		InternalError = 32000,
		NoRemotePacketsError = 32001,
		UnableToConnectError = 32002,
		RemoteParticipantHangupError = 32003,
		InvalidCallIDError = 32004,
		AudioUnavailableError = 32005,
		UninitializedClientError = 32006,
		ClientMissingRequiredMethodsError = 32007,
		RemoteParticipantBusyError = 32008,
		RemoteParticipantCancelledError = 32009,
		RemoteParticipantResponseInvalidError = 32010,
		RemoteParticipantDeclinedInviteError = 32011,
		MethodCurrentlyInvalidError = 32012,
		NetworkConfigurationError = 32013,
		UnsupportedRemoteVersionError = 32014,
		OutOfMemoryError = 32015,
		InvalidParameterError = 32016
	}

	public enum GKVoiceChatPlayerState
	{
		Connected = 0,
		Disconnected = 1,
		Speaking = 2,
		Silent = 3,
		Connecting = 4
	};

	// MARK: GKTurnBasedMatch 
	public enum GKTurnBasedExchangeStatus
	{
		Unknown = 0,
		Active = 1,
		Complete = 2,
		Resolved = 3,
		Canceled = 4
	}

	public enum GKTurnBasedMatchOutcome
	{
		None						= 0,
		Quit						= 1,
		Won							= 2,
		Lost						= 3,
		Tied						= 4,
		TimeExpired					= 5,
		First						= 6,
		Second						= 7,
		Third						= 8,
		Fourth						= 9,
		/// <summary>
		/// The hexadecimal literal equals 16711680, far above the named outcomes 0 through 9.
		/// </summary>
		CustomRange					= 0x0000FF0000
	}

	public enum GKTurnBasedMatchStatus
	{
		Unknown			= 0,
		Open			= 1,
		Ended			= 2,
		Matching		= 3
	}

	public enum GKTurnBasedParticipantStatus
	{
		Unknown				= 0,
		Invited				= 1,
		Declined			= 2,
		Matching			= 3,
		Active				= 4,
		Done				= 5
	}

}
