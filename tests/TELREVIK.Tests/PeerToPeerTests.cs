using System.Text;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using Xunit;

namespace TELREVIK.Tests {
	public class PeerToPeerTests : DeviceTest {
		class Receiver : GKSessionDataDelegate {
			public string Text, Peer, Context; public GKSession Session;
			/// <summary>
			/// The data is decoded as UTF-8, the inverse of how the test encodes it before sending.
			/// </summary>
			public override void Receive(NSData data, string peer, GKSession session, string context) {
				Text = Encoding.UTF8.GetString(data.ToByteArray()); Peer = peer; Session = session; Context = context;
			}
		}

		[Fact]
		public void SessionSendsDataAndHearsItsPeers() {
			var session = new GKSession("wordgames", "Ann", GKSessionMode.Peer);
			var receiver = new Receiver();
			// The context string given here ("board") comes back with each received datum.
			session.SetDataReceiveHandler(receiver, "board");
			string requested = null, changed = null; var state = GKPeerConnectionState.Unavailable;
			session.DidReceiveConnectionRequestFromPeer += (s, e) => requested = e.peerID;
			session.PeerDidChangeState += (s, e) => { changed = e.peerID; state = e.state; };
			// With echo on, data sent to peer-2 comes back to the receive handler as if from
			// peer-2, which the final asserts check. DeviceTest turns echo off before each test.
			IOSDevice.EchoSentData = true;
			Assert.True(session.SendData(NSData.FromByteArray(Encoding.UTF8.GetBytes("WORD:CAT")), new object[] { "peer-2" }, GKSendDataMode.Reliable, null));
			// The session is passed as the first argument because the delegate selector takes it,
			// and the event handler reads the peer from its event args.
			IOSDevice.Raise(session, "session:didReceiveConnectionRequestFromPeer:", session, "peer-3");
			IOSDevice.Raise(session, "session:peer:didChangeState:", session, "peer-2", GKPeerConnectionState.Connected);
			Frame();
			Assert.Equal(("WORD:CAT", "peer-2", "board"), (receiver.Text, receiver.Peer, receiver.Context));
			Assert.Same(session, receiver.Session);
			Assert.Equal("peer-3", requested);
			Assert.Equal(("peer-2", GKPeerConnectionState.Connected), (changed, state));
		}

		[Fact]
		public void PeerPickerReportsTheChoicesMade() {
			var picker = new GKPeerPickerController { connectionTypesMask = GKPeerPickerConnectionType.Nearby };
			var session = new GKSession("wordgames", "Ann", GKSessionMode.Peer);
			GKPeerPickerConnectionType? selected = null; GKSession connected = null; string peer = null; bool cancelled = false;
			picker.DidSelect += (s, e) => selected = e.type;
			// This handler returns a value. The matching Raise below calls it at once and hands
			// back its result, so Assert.Same can compare it with no frame in between.
			picker.getSessionHandler = (p, type) => type == GKPeerPickerConnectionType.Nearby ? session : null;
			picker.DidConnectPeer += (s, e) => { peer = e.peerID; connected = e.session; };
			// This is true only when the event's sender is this picker itself.
			picker.DidCancel += (s, e) => cancelled = s == picker;
			picker.Show();
			IOSDevice.Raise(picker, "peerPickerController:didSelectConnectionType:", picker, GKPeerPickerConnectionType.Nearby);
			Assert.Same(session, IOSDevice.Raise(picker, "peerPickerController:sessionForConnectionType:", picker, GKPeerPickerConnectionType.Nearby));
			IOSDevice.Raise(picker, "peerPickerController:didConnectPeer:toSession:", picker, "peer-2", session);
			IOSDevice.Raise(picker, "peerPickerControllerDidCancel:", picker);
			// The void events raised above go through UnitySendMessage. Before this step, none of
			// the event handlers have run.
			Frame();
			Assert.Equal(GKPeerPickerConnectionType.Nearby, selected);
			Assert.Equal(("peer-2", session), (peer, connected));
			Assert.True(cancelled);
		}
	}
}
