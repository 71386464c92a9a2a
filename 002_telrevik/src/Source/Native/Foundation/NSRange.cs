using System;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// C# mirror for the Objective-C NSRange struct.
	/// </summary>
	public struct NSRange {
		public uint location;
		public uint length;

		public NSRange(uint location, uint length) {
			this.location = location;
			this.length = length;
		}
	}
}
