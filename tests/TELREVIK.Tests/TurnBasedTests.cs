/*
 * Covers turn-based matches in the GameKit stub. FindMatch requests a two-player match with "G:2"
 * invited and returns it after one frame. The tests then end turns, load match data and matches,
 * and send exchanges. They also raise native selectors on a view controller, the shared event
 * handler and a listener to check which C# members receive them.
 */
using System.Linq;
using System.Text;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class TurnBasedTests : DeviceTest {
		/// <summary>
		/// Min and max of 2 with one invitee gives a match of exactly the local player and "G:2".
		/// </summary>
		static GKTurnBasedMatch FindMatch() {
			GKTurnBasedMatch match = null;
			GKTurnBasedMatch.FindMatch(new GKMatchRequest { minPlayers = 2, maxPlayers = 2, playersToInvite = new object[] { "G:2" } }, (m, e) => match = m);
			Frame();
			return match;
		}

		static NSData Data(string s) { return NSData.FromByteArray(Encoding.UTF8.GetBytes(s)); }

		[Fact]
		public void EndTurnPassesTheTurnWithTheMatchData() {
			var match = FindMatch();
			// Index 1 is "G:2", the player after the local one, so ending the turn hands it on.
			var next = (GKTurnBasedParticipant)match.participants[1];
			bool ended = false;
			match.EndTurn(next, Data("board:CAT"), e => ended = e == null);
			Frame();
			Assert.True(ended);
			// currentParticipant becomes the very object passed to EndTurn.
			Assert.Same(next, match.currentParticipant);
			NSData loaded = null;
			match.LoadMatchData((d, e) => loaded = d);
			Frame();
			// The data given to EndTurn is what LoadMatchData returns.
			Assert.Equal("board:CAT", Encoding.UTF8.GetString(loaded.ToByteArray()));
		}

		[Fact]
		public void LoadMatchFindsTheMatchById() {
			var match = FindMatch();
			GKTurnBasedMatch loaded = null; object[] all = null;
			// Both loads are queued before a single Frame() answers them.
			GKTurnBasedMatch.LoadMatch(match.matchID, (m, e) => loaded = m);
			GKTurnBasedMatch.LoadMatches((m, e) => all = m);
			Frame();
			Assert.Same(match, loaded);
			// LoadMatches lists only the match this test created.
			Assert.Same(match, Assert.Single(all));
		}

		[Fact]
		public void ExchangeGoesToTheChosenParticipants() {
			var match = FindMatch();
			var to = new object[] { match.participants[1] };
			GKTurnBasedExchange exchange = null;
			// The callback receives the created exchange, with the recipients, data and sender
			// checked below.
			match.SendExchangeToParticipants(to, Data("swap:E"), "SWAP_KEY", new object[0], 60, (x, e) => exchange = x);
			Frame();
			Assert.Equal(to, exchange.recipients);
			// The sender is the match's current participant at the time of sending.
			Assert.Same(match.currentParticipant, exchange.sender);
			Assert.Equal(GKTurnBasedExchangeStatus.Active, exchange.status);
			Assert.Equal("swap:E", Encoding.UTF8.GetString(exchange.data.ToByteArray()));
			// The new exchange is also listed on the match as its only active exchange.
			Assert.Same(exchange, Assert.Single(match.activeExchanges));
		}

		[Fact]
		public void ParticipantsAreThePlayersInTurnOrder() {
			var participants = FindMatch().participants.Cast<GKTurnBasedParticipant>().ToList();
			// IOSDevice.LocalPlayerID comes first, then the invitee, which is the order turns pass
			// in.
			Assert.Equal(new[] { IOSDevice.LocalPlayerID, "G:2" }, participants.Select(p => p.playerID));
			Assert.All(participants, p => Assert.Equal(GKTurnBasedParticipantStatus.Active, p.status));
		}

		[Fact]
		public void TurnBasedMatchmakerViewControllerReportsItsOutcome() {
			var vc = new GKTurnBasedMatchmakerViewController(new GKMatchRequest());
			GKTurnBasedMatch found = null, quit = null;
			vc.DidFind += (s, e) => found = e.match;
			vc.PlayerQuit += (s, e) => quit = e.match;
			var match = new GKTurnBasedMatch();
			IOSDevice.Raise(vc, "turnBasedMatchmakerViewController:didFindMatch:", vc, match);
			IOSDevice.Raise(vc, "turnBasedMatchmakerViewController:playerQuitForMatch:", vc, match);
			Frame();
			Assert.Same(match, found);
			Assert.Same(match, quit);
		}

		/// <summary>
		/// Keeps what each overridden method receives, so the test can check it after the frame.
		/// </summary>
		class TurnHandlerDelegate : GKTurnBasedEventHandlerDelegate {
			public GKTurnBasedMatch Match; public bool Active; public object[] Invited;
			public override void HandleTurnEvent(GKTurnBasedMatch match, bool didBecomeActive) { Match = match; Active = didBecomeActive; }
			public override void HandleInviteFromGameCenter(object[] playersToInvite) { Invited = playersToInvite; }
		}

		[Fact]
		public void TurnBasedEventHandlerCallsItsDelegate() {
			var handler = GKTurnBasedEventHandler.SharedTurnBasedEventHandler();
			var d = new TurnHandlerDelegate();
			// The raises reach d only through handler.Delegate, so it is assigned before them.
			handler.Delegate = d;
			var match = new GKTurnBasedMatch();
			IOSDevice.Raise(handler, "handleTurnEventForMatch:didBecomeActive:", match, true);
			// The cast to object keeps the array as one argument instead of letting params spread
			// its elements.
			IOSDevice.Raise(handler, "handleInviteFromGameCenter:", (object)new object[] { "G:4" });
			Frame();
			Assert.Same(match, d.Match);
			Assert.True(d.Active);
			Assert.Equal(new object[] { "G:4" }, d.Invited);
		}

		class EndedListener : GKTurnBasedEventListener {
			/// <summary>
			/// Named Ended_ because a C# field cannot share the name of the Ended method it
			/// overrides beside it.
			/// </summary>
			public GKTurnBasedMatch Ended_; public GKTurnBasedExchange Request;
			public override void Ended(GKPlayer player, GKTurnBasedMatch match) { Ended_ = match; }
			public override void ReceivedExchangeRequest(GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match) { Request = exchange; }
		}

		[Fact]
		public void TurnBasedEventListenerHearsEndsAndExchanges() {
			var listener = new EndedListener();
			var match = new GKTurnBasedMatch(); var exchange = new GKTurnBasedExchange();
			IOSDevice.Raise(listener, "player:matchEnded:", new GKPlayer(), match);
			IOSDevice.Raise(listener, "player:receivedExchangeRequest:forMatch:", new GKPlayer(), exchange, match);
			Frame();
			Assert.Same(match, listener.Ended_);
			Assert.Same(exchange, listener.Request);
		}
	}
}
