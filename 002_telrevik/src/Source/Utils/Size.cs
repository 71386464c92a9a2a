using System;

namespace TELREVIK.Utils {
	/// <summary>
	/// C# mirror for the Objective-C CGSize struct.
	/// </summary>
	public struct Size {
		public float width;
		public float height;

		public Size(float width, float height) {
			this.width = width;
			this.height = height;
		}
	}
}
