/*
 * Holds the error domain string constant for GameKit errors.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public static class GKError {
		public const string Domain = "GKErrorDomain";
	}
}
