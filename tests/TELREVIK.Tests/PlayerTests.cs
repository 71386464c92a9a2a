/*
 * Checks the GameKit player wrappers against the device stub. The stub drives callbacks and events
 * through IOSDevice.PostNotification or IOSDevice.Raise with a native selector name, and most
 * assertions wait until after Frame(). The tests cover batch player loading, DidChange on one
 * instance and on AllInstances, and the overridable methods of listener subclasses.
 */
using System.Linq;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class PlayerTests : DeviceTest {
		[Fact]
		public void LoadPlayersAnswersOnePlayerPerIdentifier() {
			// error starts non-null, so the later Assert.Null proves the callback ran and set it
			// to null.
			object[] players = null; NSError error = new NSError();
			GKPlayer.LoadPlayers(new object[] { "G:1", "G:2" }, (p, e) => { players = p; error = e; });
			Assert.Null(players); // answered through a callback, at the next frame
			Frame();
			Assert.Null(error);
			// Players come back in request order, each a GKPlayer whose playerID is the identifier
			// asked for.
			Assert.Equal(new[] { "G:1", "G:2" }, players.Cast<GKPlayer>().Select(p => p.playerID));
			// The test expects displayName to equal the identifier itself.
			Assert.Equal("G:2", ((GKPlayer)players[1]).displayName);
		}

		[Fact]
		public void DidChangeReachesTheObserversOfThatPlayer() {
			var me = new GKPlayer();
			var other = new GKPlayer();
			object sender = null; string name = null; int anyCount = 0;
			me.DidChange += (s, e) => { sender = s; name = e.name; };
			GKPlayer.AllInstances.DidChange += (s, e) => anyCount++;
			// Posting with other as the object must not reach me's handler, but AllInstances still
			// counts it.
			IOSDevice.PostNotification(GKPlayer.GKPlayerDidChangeNotificationName, other);
			Frame();
			Assert.Null(sender);
			IOSDevice.PostNotification(GKPlayer.GKPlayerDidChangeNotificationName, me);
			Frame();
			Assert.Same(me, sender);
			Assert.Equal(GKPlayer.GKPlayerDidChangeNotificationName, name);
			// The count is 2 because AllInstances hears both posts, the one for other and the one
			// for me.
			Assert.Equal(2, anyCount);
		}

		/// <summary>
		/// Records what the device hands to each overridden method, so the test can compare by
		/// reference.
		/// </summary>
		class TurnListener : GKLocalPlayerListener {
			public GKPlayer Player; public GKTurnBasedMatch Match; public bool Active; public GKInvite Invite;
			public override void ReceivedTurnEvent(GKPlayer player, GKTurnBasedMatch match, bool didBecomeActive) { Player = player; Match = match; Active = didBecomeActive; }
			public override void DidAccept(GKPlayer player, GKInvite invite) { Invite = invite; }
		}

		[Fact]
		public void LocalPlayerListenerGetsTurnEventsAndInvites() {
			var listener = new TurnListener();
			var player = new GKPlayer(); var match = new GKTurnBasedMatch(); var invite = new GKInvite();
			// The selector string names the native delegate method, and the arguments follow in
			// selector order.
			IOSDevice.Raise(listener, "player:receivedTurnEventForMatch:didBecomeActive:", player, match, true);
			IOSDevice.Raise(listener, "player:didAcceptInvite:", player, invite);
			Frame();
			Assert.Same(player, listener.Player);
			Assert.Same(match, listener.Match);
			Assert.True(listener.Active);
			Assert.Same(invite, listener.Invite);
		}

		class InviteListener : GKInviteEventListener {
			public object[] PlayerIDs;
			public override void DidRequestMatchWithPlayers(GKPlayer player, object[] playerIDsToInvite) { PlayerIDs = playerIDsToInvite; }
		}

		[Fact]
		public void InviteEventListenerGetsTheRequestedPlayers() {
			var listener = new InviteListener();
			IOSDevice.Raise(listener, "player:didRequestMatchWithPlayers:", new GKPlayer(), new object[] { "G:7", "G:8" });
			Frame();
			Assert.Equal(new object[] { "G:7", "G:8" }, listener.PlayerIDs);
		}
	}
}
