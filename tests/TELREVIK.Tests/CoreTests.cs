using System;
using System.Collections.Generic;
using System.IO;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Stubs.iOS;
using TELREVIK.Utils;
using UnityEngine;
using Xunit;

namespace TELREVIK.Tests {
	public class CoreTests : DeviceTest {
		/// <summary>
		/// Serializes a value and deserializes it again, so each assert shows which type each kind
		/// comes back as.
		/// </summary>
		static object RoundTrip(object value) { return _Serializer._Deserialize(_Serializer._Serialize(value)); }

		[Fact]
		public void SerializerRoundTripsEveryKind() {
			var player = new GKPlayer();
			var m = new Matrix4x4 { m00 = 1, m03 = 5, m12 = -2.5f, m33 = 1 };
			Assert.Null(RoundTrip(null));
			Assert.Equal("quote\" slash\\ line\n tab\t ünï \u0001", RoundTrip("quote\" slash\\ line\n tab\t ünï \u0001"));
			Assert.Equal(true, RoundTrip(true));
			// Integers and enums come back as doubles, so 42 becomes 42.0.
			Assert.Equal(42.0, RoundTrip(42));
			Assert.Equal(0.1, RoundTrip(0.1));
			Assert.Equal(2.0, RoundTrip(GKPlayerConnectionState.Disconnected));
			// A list comes back as an object array, including nulls and nested arrays, with its
			// ints turned into doubles.
			Assert.Equal(new object[] { "a", 1.0, null, new object[] { false } }, RoundTrip(new List<object> { "a", 1, null, new object[] { false } }));
			// Dictionaries come back with object keys, whatever key type they had.
			Assert.Equal(new Dictionary<object, object> { { "k", "v" }, { "n", 3.0 } }, RoundTrip(new Dictionary<string, object> { { "k", "v" }, { "n", 3 } }));
			Assert.Equal(new Rect(1, 2, 3.5f, 4), RoundTrip(new Rect(1, 2, 3.5f, 4)));
			Assert.Equal(new Vector2(0.5f, -1), RoundTrip(new Vector2(0.5f, -1)));
			Assert.Equal(new Size(640, 480), RoundTrip(new Size(640, 480)));
			Assert.Equal(m, RoundTrip(m));
			Assert.Equal(new NSRange(3, 4), RoundTrip(new NSRange(3, 4)));
			// A wrapper comes back as the same instance, not as a copy.
			Assert.Same(player, RoundTrip(player));
		}

		class EndedOnly : GKLocalPlayerListener {
			public GKTurnBasedMatch Ended_;
			/// <summary>
			/// Only Ended is overridden, so only its selector gets a handler.
			/// </summary>
			public override void Ended(GKPlayer player, GKTurnBasedMatch match) { Ended_ = match; }
		}

		[Fact]
		public void DelegateHandlersAreSetOnlyForOverriddenMethods() {
			var listener = new EndedOnly();
			var match = new GKTurnBasedMatch();
			IOSDevice.Raise(listener, "player:matchEnded:", new GKPlayer(), match);
			Frame();
			Assert.Same(match, listener.Ended_);
			// Raise throws InvalidOperationException when no object has a handler for the
			// selector. The method this listener does not override has none.
			Assert.Throws<InvalidOperationException>(() => IOSDevice.Raise(listener, "player:receivedTurnEventForMatch:didBecomeActive:", new GKPlayer(), match, true));
			Assert.Throws<InvalidOperationException>(() => IOSDevice.Raise(new GKChallengeListener(), "player:didReceiveChallenge:", new GKPlayer(), new GKChallenge()));
		}

		[Fact]
		public void TrialCheckLogsTheNoticeOnAnUnlicensedDevice() {
			var output = new StringWriter();
			var console = Console.Out;
			Console.SetOut(output);
			// Console.Out is swapped for a writer so that the notice can be read. It is restored
			// in finally, so a throwing check cannot leave later tests writing into it.
			try { CoreXT._CheckTrial(); } finally { Console.SetOut(console); }
			Assert.Contains("Warning: TELREVIK: this is a trial copy", output.ToString());
		}
	}
}
