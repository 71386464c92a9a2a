using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace TELREVIK.Core {
	/// <summary>
	/// What every TELREVIK framework sets up first: the object through which native callbacks arrive, and the trial check.
	/// </summary>
	public static class CoreXT {
		/// <summary>
		/// The name of the GameObject that receives the native callbacks (UnitySendMessage(ReceiverName, "_OnCallback", message)).
		/// </summary>
		public const string ReceiverName = "TELREVIK";

		static GameObject _receiver;

		[DllImport("__Internal")]
		private static extern bool UP_CoreXT_isLicensed();

		/// <summary>
		/// Creates the GameObject that receives native callbacks, unless it is there already.
		/// </summary>
		public static void _Init() {
			if (_receiver != null) {
				return;
			}
			_receiver = new GameObject(ReceiverName);
			_receiver.AddComponent<CoreXTReceiver>();
			UnityEngine.Object.DontDestroyOnLoad(_receiver);
		}

		/// <summary>
		/// True when running on an iOS device.
		/// </summary>
		public static bool IsDevice {
			get {
				return Application.platform == RuntimePlatform.IPhonePlayer;
			}
		}

		/// <summary>
		/// Asks the native side whether this copy is licensed, and shows the trial notice when it is not.
		/// </summary>
		public static void _CheckTrial() {
			if (!UP_CoreXT_isLicensed()) {
				Debug.LogWarning("TELREVIK: this is a trial copy of TELREVIK, for evaluation only; it is not licensed for release.");
			}
		}
	}
}
