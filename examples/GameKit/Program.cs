// The TELREVIK example: plays the host's part (Unity on an iPhone, with the device stand-in behind
// "__Internal") and uses the library as a game would, printing what came back through the bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.CoreImage;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.Stubs.iOS;
using UnityEngine;

static class Program {
	static int Main() {
		// The host's part: an iPhone player with the device connected.
		UnityHost.SetPlatform(RuntimePlatform.IPhonePlayer);
		IOSDevice.Start();

		// The local player (the bindings have no GKLocalPlayer: the game loads its player by id).
		GKPlayer me = null;
		GKPlayer.LoadPlayers(new object[] { "G:1001" }, (players, error) => me = players.FirstOrDefault() as GKPlayer);
		Frames();
		Console.WriteLine("player: " + me.playerID + " (" + me.displayName + ")");

		// Report two scores, then load the leaderboard's scores.
		var best = new GKScore("words.best") { value = 4200 };
		best.ReportScore(error => Console.WriteLine("reported " + best.value + " to " + best.category + (error == null ? ": ok" : ": " + error.localizedDescription)));
		GKScore.ReportScores(new object[] { new GKScore("words.best") { value = 3100 } }, null);
		Frames();
		var board = new GKLeaderboard { category = "words.best" };
		board.LoadScores((scores, error) => {
			foreach (GKScore s in scores) Console.WriteLine("leaderboard " + board.category + ": #" + s.rank + " " + s.value);
		});
		Frames();

		// A real-time match: find one, listen for data, send a move.
		var request = new GKMatchRequest { minPlayers = 2, maxPlayers = 2, playersToInvite = new object[] { "G:2002" } };
		GKMatch match = null;
		GKMatchmaker.SharedMatchmaker().FindMatch(request, (m, error) => match = m);
		Frames();
		Console.WriteLine("match found with " + string.Join(", ", match.playerIDs));
		match.DidReceive += (sender, e) => Console.WriteLine("match received \"" + Encoding.UTF8.GetString(e.data.ToByteArray()) + "\" from " + e.playerID);
		IOSDevice.EchoSentData = true; // the other player's device answers with what it got
		bool sent = match.SendDataToAllPlayers(NSData.FromByteArray(Encoding.UTF8.GetBytes("HANGMAN:E")), GKMatchSendDataMode.Reliable, null);
		Console.WriteLine("match sent: " + sent);
		Frames();

		// A turn-based turn: find a match, end the turn with the new board.
		GKTurnBasedMatch turnMatch = null;
		GKTurnBasedMatch.FindMatch(request, (m, error) => turnMatch = m);
		Frames();
		Console.WriteLine("turn-based match " + turnMatch.matchID + ": " + turnMatch.currentParticipant.playerID + "'s turn");
		var next = turnMatch.participants.Last() as GKTurnBasedParticipant;
		turnMatch.EndTurn(next, NSData.FromByteArray(Encoding.UTF8.GetBytes("board:C-A-T")), error => Console.WriteLine("turn ended: " + (error == null ? "ok" : error.localizedDescription)));
		Frames();
		Console.WriteLine("turn data: " + Encoding.UTF8.GetString(turnMatch.matchData.ToByteArray()) + ", now " + turnMatch.currentParticipant.playerID + "'s turn");

		// CoreImage: an image from a texture through a filter, cropped, rendered to a CGImage.
		var texture = new Texture2D(64, 32);
		for (int y = 0; y < 32; y++) for (int x = 0; x < 64; x++) texture.SetPixel(x, y, new Color(x / 64f, y / 32f, 0.5f, 1f));
		CIImage input = CIImage.FromTexture2D(texture);
		CIFilter sepia = CIFilter.Filter("CISepiaTone", new Dictionary<object, object> { { CIFilter.kCIInputImageKey, input }, { "inputIntensity", 0.8 } });
		CIImage output = sepia.outputImage;
		Console.WriteLine("filter " + sepia.Name() + " inputs [" + string.Join(", ", sepia.InputKeys()) + "] -> output " + output.Extent());
		CIImage cropped = output.ImageByCroppingToRect(new Rect(16, 8, 100, 100));
		CGImage rendered = CIContext.Context(new Dictionary<object, object>()).CreateCGImage(cropped, cropped.Extent());
		Console.WriteLine("cropped " + cropped.Extent() + ", rendered " + (rendered != null ? "a CGImage" : "nothing"));
		return 0;
	}

	/// <summary>Runs a few frames, as Unity would, so that the device's callbacks arrive.</summary>
	static void Frames() { UnityHost.Step(2); }
}
