/*
 * Int-backed session error codes, listed alphabetically rather than by value.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	/// <summary>
	/// Values fall in two unbroken runs, 30201 to 30205 and 30500 to 30510; no member is 0.
	/// </summary>
	public enum GKSessionError : int {
		CancelledError = 30504,
		CannotEnableError = 30509,
		ConnectionClosedError = 30506,
		ConnectionFailedError = 30505,
		ConnectivityError = 30201,
		DataTooBigError = 30507,
		DeclinedError = 30502,
		InProgressError = 30510,
		InternalError = 30203,
		InvalidParameterError = 30500,
		NotConnectedError = 30508,
		PeerNotFoundError = 30501,
		SystemError = 30205,
		TimedOutError = 30503,
		TransportError = 30202,
		UnknownError = 30204
	}
}
