/*
 * Exercises real-time matchmaking through the device stub. FindMatch asks the shared matchmaker
 * for a match and waits one frame for its callback. The tests then raise native selectors or
 * handler names on requests, view controllers, matches and the matchmaker, and check that the C#
 * handlers and events receive those values. With IOSDevice.EchoSentData set, data a match sends
 * comes back through its DidReceive event.
 */
using System;
using System.Text;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class RealTimeTests : DeviceTest {
		/// <summary>
		/// The invitees become playersToInvite, and min 2 and max 4 are fixed for every request
		/// built here.
		/// </summary>
		static GKMatchRequest Request(params object[] invite) {
			return new GKMatchRequest { minPlayers = 2, maxPlayers = 4, playersToInvite = invite };
		}

		/// <summary>
		/// Returns null if the callback has not run by the end of one Frame(), and callers use the
		/// result directly.
		/// </summary>
		static GKMatch FindMatch(GKMatchRequest request) {
			GKMatch match = null;
			GKMatchmaker.SharedMatchmaker().FindMatch(request, (m, e) => match = m);
			Frame();
			return match;
		}

		[Fact]
		public void MatchRequestHearsInviteeResponses() {
			var request = Request("G:2");
			// response starts at Accepted, so the Declined check proves the handler ran.
			string player = null; var response = GKInviteeResponse.Accepted;
			request.inviteeResponseHandler = (p, r) => { player = p; response = r; };
			// A block property is raised by its property name rather than by a selector.
			IOSDevice.Raise(request, "inviteeResponseHandler", "G:2", GKInviteeResponse.Declined);
			Frame();
			Assert.Equal("G:2", player);
			Assert.Equal(GKInviteeResponse.Declined, response);
		}

		[Fact]
		public void MatchmakerFindsAMatchAndPlayers() {
			var request = Request("G:2", "G:3");
			// The found match reports the invited IDs as its playerIDs, in request order.
			Assert.Equal(new object[] { "G:2", "G:3" }, FindMatch(request).playerIDs);
			object[] players = null;
			GKMatchmaker.SharedMatchmaker().FindPlayers(request, (p, e) => players = p);
			Frame();
			Assert.Equal(new object[] { "G:2", "G:3" }, players);
		}

		[Fact]
		public void MatchmakerViewControllerReportsItsOutcome() {
			var vc = new GKMatchmakerViewController(Request("G:2"));
			GKMatch found = null; object[] players = null; bool cancelled = false;
			vc.DidFindMatch += (s, e) => found = e.match;
			vc.DidFindPlayers += (s, e) => players = e.playerIDs;
			// cancelled is true only when the sender is vc itself.
			vc.WasCancelled += (s, e) => cancelled = s == vc;
			var match = new GKMatch();
			IOSDevice.Raise(vc, "matchmakerViewController:didFindMatch:", vc, match);
			IOSDevice.Raise(vc, "matchmakerViewController:didFindPlayers:", vc, new object[] { "G:2" });
			IOSDevice.Raise(vc, "matchmakerViewControllerWasCancelled:", vc);
			Frame();
			Assert.Same(match, found);
			Assert.Equal(new object[] { "G:2" }, players);
			Assert.True(cancelled);
		}

		[Fact]
		public void MatchSendsDataAndHearsItsPlayers() {
			var match = FindMatch(Request("G:2"));
			string received = null, from = null, changed = null; var state = GKPlayerConnectionState.Unknown;
			match.DidReceive += (s, e) => { received = Encoding.UTF8.GetString(e.data.ToByteArray()); from = e.playerID; };
			match.PlayerDidChangeState += (s, e) => { changed = e.playerID; state = e.state; };
			match.shouldReinvitePlayerHandler = (m, p) => m == match && p == "G:2";
			// With echo on, data sent to all players returns as a DidReceive event, and the test
			// expects the sender to read "G:2".
			IOSDevice.EchoSentData = true;
			// The send returns true at once, but the echoed receive is only checked after Frame().
			Assert.True(match.SendDataToAllPlayers(NSData.FromByteArray(Encoding.UTF8.GetBytes("GUESS:E")), GKMatchSendDataMode.Reliable, null));
			IOSDevice.Raise(match, "match:player:didChangeState:", match, "G:2", GKPlayerConnectionState.Disconnected);
			Frame();
			Assert.Equal("GUESS:E", received);
			Assert.Equal("G:2", from);
			Assert.Equal(("G:2", GKPlayerConnectionState.Disconnected), (changed, state));
			// Raise returns the handler's result, and this handler gives true only for this match
			// and "G:2".
			Assert.Equal(true, IOSDevice.Raise(match, "match:shouldReinvitePlayer:", match, "G:2"));
		}

		[Fact]
		public void AcceptedInviteLeadsToItsMatch() {
			var matchmaker = GKMatchmaker.SharedMatchmaker();
			GKInvite accepted = null; GKMatch match = null;
			matchmaker.inviteHandler = (invite, players) => accepted = invite;
			// A device-side invite with its inviter set; inviteHandler turns it into a GKInvite
			// whose inviter reads "G:9".
			var sent = IOSDevice.NewObject("GKInvite");
			sent["inviter"] = "G:9";
			IOSDevice.Raise(matchmaker, "inviteHandler", sent, null);
			Frame();
			Assert.Equal("G:9", accepted.inviter);
			// Match answers on the next frame with a match for the accepted invite.
			matchmaker.Match(accepted, (m, e) => match = m);
			Frame();
			Assert.NotNull(match);
		}
	}
}
