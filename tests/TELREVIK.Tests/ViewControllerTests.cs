/*
 * Each view-controller test raises the native did-finish selector with the controller as its
 * argument. It expects DidFinish, after a frame, to report that same controller as sender. The
 * last test expects both banner overloads to run their completion.
 */
using System;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class ViewControllerTests : DeviceTest {
		[Fact]
		public void AchievementViewControllerDidFinish() {
			var vc = new GKAchievementViewController();
			object finished = null;
			vc.DidFinish += (s, e) => finished = s;
			IOSDevice.Raise(vc, "achievementViewControllerDidFinish:", vc);
			Frame();
			Assert.Same(vc, finished);
		}

		[Fact]
		public void GameCenterViewControllerDidFinish() {
			var vc = new GKGameCenterViewController { leaderboardCategory = "words.best" };
			object finished = null;
			vc.DidFinish += (s, e) => finished = s;
			IOSDevice.Raise(vc, "gameCenterViewControllerDidFinish:", vc);
			Frame();
			Assert.Same(vc, finished);
		}

		[Fact]
		public void FriendRequestComposeViewControllerDidFinish() {
			var vc = new GKFriendRequestComposeViewController();
			vc.AddRecipientsWithPlayerIDs(new object[] { "G:5" });
			object finished = null;
			vc.DidFinish += (s, e) => finished = s;
			IOSDevice.Raise(vc, "friendRequestComposeViewControllerDidFinish:", vc);
			Frame();
			Assert.Same(vc, finished);
		}

		[Fact]
		public void NotificationBannerAnswersWhenShown() {
			int shown = 0;
			GKNotificationBanner.ShowBanner("Hangman", "New best!", () => shown++);
			// The overload with a 2.5 duration also completes within the same frame, so shown
			// reaches 2.
			GKNotificationBanner.ShowBanner("Hangman", "New best!", 2.5, () => shown++);
			Frame();
			Assert.Equal(2, shown);
		}
	}
}
