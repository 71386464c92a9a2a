/*
 * Int-backed player photo sizes: Small is 0, Normal is 1.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKPhotoSize : int {
		Normal = 1,
		Small = 0
	}
}
