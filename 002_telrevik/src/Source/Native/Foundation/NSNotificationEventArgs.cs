using System;

namespace TELREVIK.iOS.Native.Foundation {
	/// <summary>
	/// The notification passed to the observers added through NSNotificationCenter.AddObserver.
	/// </summary>
	public class NSNotificationEventArgs : EventArgs {
		public readonly string name;
		public readonly NSObject @object;

		public NSNotificationEventArgs(string name, NSObject @object) {
			this.name = name;
			this.@object = @object;
		}
	}
}
