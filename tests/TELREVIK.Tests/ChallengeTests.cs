using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class ChallengeTests : DeviceTest {
		[Fact]
		public void LoadReceivedChallengesGivesChallenges() {
			// error starts as a non-null NSError, so Assert.Null afterwards proves that the
			// completion handler ran and was given no error.
			object[] challenges = null; NSError error = new NSError();
			GKChallenge.LoadReceivedChallenges((c, e) => { challenges = c; error = e; });
			Frame();
			Assert.Null(error);
			Assert.IsType<GKChallenge>(Assert.Single(challenges));
		}

		[Fact]
		public void ScoreChallengeCarriesItsScore() {
			object[] challenges = null;
			// The device fills an unset array argument with one new object, preferring the called
			// class when its name matches. So this call's single element is a GKScoreChallenge,
			// not a plain GKChallenge.
			GKScoreChallenge.LoadReceivedChallenges((c, e) => challenges = c);
			Frame();
			var challenge = Assert.IsType<GKScoreChallenge>(Assert.Single(challenges));
			// The score was never set, so the device answers the object property with a new
			// GKScore.
			Assert.IsType<GKScore>(challenge.score);
		}

		class BannerDelegate : GKChallengeEventHandlerDelegate {
			public GKChallenge Received;
			public override void LocalPlayerDidReceive(GKChallenge challenge) { Received = challenge; }
			/// <summary>
			/// This returns true only for the wrapper that LocalPlayerDidReceive stored, so the
			/// second Raise also checks that the first was delivered.
			/// </summary>
			public override bool ShouldShowBannerForLocallyReceived(GKChallenge challenge) { return challenge == Received; }
		}

		[Fact]
		public void ChallengeEventHandlerCallsItsDelegate() {
			var handler = GKChallengeEventHandler.ChallengeEventHandler();
			var d = new BannerDelegate();
			handler.Delegate = d;
			var challenge = new GKScoreChallenge();
			IOSDevice.Raise(handler, "localPlayerDidReceiveChallenge:", challenge);
			Frame();
			Assert.Same(challenge, d.Received);
			// A handler with a return value is called at once, and Raise returns that value with
			// no Frame.
			Assert.Equal(true, IOSDevice.Raise(handler, "shouldShowBannerForLocallyReceivedChallenge:", challenge));
		}

		class CompletedListener : GKChallengeListener {
			public GKChallenge Challenge; public GKPlayer Friend;
			public override void DidComplete(GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer) { Challenge = challenge; Friend = friendPlayer; }
		}

		[Fact]
		public void ChallengeListenerHearsACompletedChallenge() {
			var listener = new CompletedListener();
			var challenge = new GKChallenge(); var friend = new GKPlayer();
			// With a null target, Raise searches every native object that holds this selector's
			// handler, so the listener is found without being passed.
			IOSDevice.Raise(null, "player:didCompleteChallenge:issuedByFriend:", new GKPlayer(), challenge, friend);
			Frame();
			Assert.Same(challenge, listener.Challenge);
			Assert.Same(friend, listener.Friend);
		}
	}
}
