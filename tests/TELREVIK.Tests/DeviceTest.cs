// The host's part for every test: Unity on an iPhone with the device stand-in started; both are reset before each test.
using TELREVIK.Core;
using TELREVIK.Stubs.iOS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TELREVIK.Tests {
	/// <summary>
	/// UnityHost and IOSDevice are static and reset here for each test, so the assembly attribute
	/// above makes tests run one at a time.
	/// </summary>
	public abstract class DeviceTest {
		protected DeviceTest() {
			UnityHost.Reset();
			UnityHost.SetPlatform(RuntimePlatform.IPhonePlayer);
			IOSDevice.Start();
			IOSDevice.Reset();
			IOSDevice.EchoSentData = false;
			CoreXT._Init(); // the receiver of the device's callbacks (UnityHost.Reset destroyed it)
		}

		/// <summary>Runs frames so that the device's callbacks arrive; a callback that threw fails the test.</summary>
		protected static void Frame() {
			// Callbacks that need more than these two frames are not seen by the test.
			UnityHost.Step(2);
			Assert.Empty(UnityHost.Exceptions);
		}
	}
}
