/*
 * Tests voice chat in two forms. One is a match's named VoiceChat, whose active flag follows Start
 * and Stop and whose player-state handler is raised by name. The other is the default
 * GKVoiceChatService, which calls back into a client subclass for its participant ID, its start
 * notice and its outgoing data.
 */
using System.Text;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class VoiceChatTests : DeviceTest {
		[Fact]
		public void VoiceChatStartsStopsAndReportsPlayers() {
			var chat = new GKMatch().VoiceChat("team");
			// state starts at Connected, so reading Speaking proves the handler ran.
			string player = null; var state = GKVoiceChatPlayerState.Connected;
			chat.playerStateUpdateHandler = (p, s) => { player = p; state = s; };
			chat.Start();
			Assert.True(chat.active);
			IOSDevice.Raise(chat, "playerStateUpdateHandler", "G:2", GKVoiceChatPlayerState.Speaking);
			Frame();
			Assert.Equal(("G:2", GKVoiceChatPlayerState.Speaking), (player, state));
			chat.Stop();
			Assert.False(chat.active);
		}

		class Client : GKVoiceChatClient {
			public string Started; public byte[] Sent;
			public override string ParticipantID() { return "G:me"; }
			public override void Send(GKVoiceChatService service, NSData data, string participantID) { Sent = data.ToByteArray(); }
			public override void DidStart(GKVoiceChatService service, string participantID) { Started = participantID; }
		}

		[Fact]
		public void VoiceChatServiceWorksThroughItsClient() {
			var service = GKVoiceChatService.DefaultVoiceChatService();
			var client = new Client();
			service.client = client;
			Assert.True(service.StartVoiceChat("G:2", null));
			// Raising participantID returns the client override's result directly, without a
			// Frame().
			Assert.Equal("G:me", IOSDevice.Raise(service, "participantID"));
			IOSDevice.Raise(service, "voiceChatService:didStartWithParticipantID:", service, "G:2");
			IOSDevice.Raise(service, "voiceChatService:sendData:toParticipantID:", service, NSData.FromByteArray(Encoding.UTF8.GetBytes("hi")), "G:2");
			Frame();
			Assert.Equal("G:2", client.Started);
			Assert.Equal("hi", Encoding.UTF8.GetString(client.Sent));
		}
	}
}
