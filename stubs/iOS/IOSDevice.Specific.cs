// Stands in for the iOS device (GameKit, CoreImage, Foundation) where the generic rules of IOSDevice.cs
// would not give the game-facing result: scores, sent data, images and their extents, faces, notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace TELREVIK.Stubs.iOS {
	/// <summary>Data that a GKMatch or GKSession sent.</summary>
	public sealed class SentDatum {
		public NativeObject Sender, Data;
		public byte[] Bytes;
		public List<string> To;
	}

	public static partial class IOSDevice {
		/// <summary>What GKMatch / GKSession sendData sent, in order.</summary>
		public static readonly List<SentDatum> SentData = new List<SentDatum>();

		/// <summary>When true, data that a GKMatch or GKSession sends comes straight back to its
		/// DidReceive / data receive handler (as from the player or peer it was sent to).</summary>
		public static bool EchoSentData;

		/// <summary>The playerID the device gives the other side of a match when there is none.</summary>
		public const string RemotePlayerID = "G:remote";

		static readonly List<string> s_reportedScores = new List<string>();
		static readonly List<NativeObject> s_observers = new List<NativeObject>();

		/// <summary>Posts an NSNotification: the observers the core registered for this name (or any) and this
		/// object (or any) are called back with args "name" and "object" (deliverd at the next frame).</summary>
		public static void PostNotification(string name, object objOrUuid) {
			var obj = Find(objOrUuid);
			string uuid = obj != null ? obj.Uuid : objOrUuid as string ?? "";
			List<NativeObject> observers;
			lock (s_lock) observers = s_observers.Where(o => (o["name"] == "" || o["name"] == name) && (o["obj"] == "" || o["obj"] == uuid)).ToList();
			foreach (var o in observers)
				Send(o["block"], new Dictionary<object, object> { { "name", name }, { "object", uuid } });
		}

		/// <summary>
		/// Several entries give fixed results where the real frameworks would not:
		/// base64EncodedStringWithOptions ignores its line-break options, setCurrentContext always
		/// returns true, and imageByApplyingTransform keeps the old extent rather than transforming
		/// it.
		/// </summary>
		static readonly Dictionary<string, Func<NativeCall, string>> s_special = new Dictionary<string, Func<NativeCall, string>> {
			{ "UP_CoreXT_isLicensed", c => "false" }, // an unlicensed trial copy, always

			// Foundation
			{ "UP_NSData_base64EncodedStringWithOptions_", c => c.Self["base64String"] ?? "" },
			{ "UP_NSData_get_length", c => Bytes(c.Self).Length.ToString(Inv) },
			{ "UP_NSNotificationCenter_addObserverForName_object_queue_usingBlock_", c => {
				var o = Hold(NewObject("NSObject"), c, ""); // the observer: name, obj, queue, block
				s_observers.Add(o);
				return o.Uuid;
			} },
			{ "UP_NSNotificationCenter_removeObserver_name_object_", c => { s_observers.RemoveAll(o => o.Uuid == c.Arg("observer")); return null; } },

			// GameKit
			{ "UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_", c => {
				// Game Center would return each player's real alias and display name; here both
				// are the identifier that was asked for.
				c.Reply["players"] = Strings(c.Arg("identifiers")).Select(id => {
					var p = NewObject("GKPlayer");
					p["playerID"] = p["alias"] = p["displayName"] = id;
					return p;
				}).ToList();
				return null;
			} },
			{ "UP_GKScore_reportScoreWithCompletionHandler_", c => { s_reportedScores.Add(c.Self.Uuid); return null; } },
			{ "UP_GKScore_reportScores_withCompletionHandler_", ReportScores },
			{ "UP_GKScore_reportScores_withEligibleChallenges_withCompletionHandler_", ReportScores },
			{ "UP_GKLeaderboard_loadScoresWithCompletionHandler_", c => {
				string id = c.Self["identifier"] ?? c.Self["category"] ?? "";
				// Game Center loads scores from its servers. Here only scores reported in this run
				// appear, sorted from highest value down and ranked from 1.
				var scores = s_reportedScores.Select(u => Find(u)).Where(s => s != null &&
					(id == "" || s["leaderboardIdentifier"] == id || s["category"] == id)).OrderByDescending(s => long.Parse(s["value"] ?? "0", Inv)).ToList();
				for (int i = 0; i < scores.Count; i++) scores[i]["rank"] = (i + 1).ToString(Inv);
				c.Self["scores"] = (string)ArgValue(scores, "array");
				c.Self["maxRange"] = scores.Count.ToString(Inv);
				c.Reply["scores"] = scores;
				return null;
			} },
			{ "UP_GKLeaderboard_loadCategoriesWithCompletionHandler_", c => {
				// The real call gives each leaderboard's category and title. Here both lists hold
				// the ids of reported scores, so they stay empty until a score is reported.
				c.Reply["categories"] = c.Reply["titles"] = LeaderboardIds();
				return null;
			} },
			{ "UP_GKLeaderboard_loadLeaderboardsWithCompletionHandler_", LoadLeaderboards },
			{ "UP_GKLeaderboardSet_loadLeaderboardsWithCompletionHandler_", LoadLeaderboards }, // a set holds every leaderboard scored on
			{ "UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_", c => { // a match with the players the request invites
				var m = NewObject("GKMatch");
				m["playerIDs"] = (Find(c.Arg("request")) ?? m)["playersToInvite"] ?? "[]";
				c.Reply["match"] = m;
				return null;
			} },
			{ "UP_GKMatchmaker_findPlayersForHostedMatchRequest_withCompletionHandler_", c => {
				c.Reply["playerIDs"] = Strings((Find(c.Arg("request")) ?? c.Self)["playersToInvite"]);
				return null;
			} },
			{ "UP_GKMatch_sendData_toPlayers_withDataMode_error_", c => SendData(c, "match:didReceiveData:fromPlayer:", Strings(c.Arg("playerIDs"))) },
			{ "UP_GKMatch_sendDataToAllPlayers_withDataMode_error_", c => SendData(c, "match:didReceiveData:fromPlayer:", Strings(c.Self["playerIDs"])) },
			{ "UP_GKSession_sendData_toPeers_withDataMode_error_", c => SendData(c, "receiveData:fromPeer:inSession:context:", Strings(c.Arg("peers"))) },
			{ "UP_GKSession_sendDataToAllPeers_withDataMode_error_", c => SendData(c, "receiveData:fromPeer:inSession:context:", new List<string>()) },
			{ "UP_GKTurnBasedMatch_findMatchForRequest_withCompletionHandler_", c => { // an open match: the local player's turn, then the invitees'
				var m = NewObject("GKTurnBasedMatch");
				m["matchID"] = m.Uuid; m["status"] = "1"; // Open
				var invited = Strings((Find(c.Arg("request")) ?? m)["playersToInvite"]);
				var ps = new[] { LocalPlayerID }.Concat(invited.Count > 0 ? invited : new List<string> { RemotePlayerID })
					.Select(id => { var p = NewObject("GKTurnBasedParticipant"); p["playerID"] = id; p["status"] = "4"; return p; }).ToList(); // Active
				m["participants"] = (string)ArgValue(ps, "array");
				m["currentParticipant"] = ps[0].Uuid;
				c.Reply["match"] = m;
				return null;
			} },
			{ "UP_GKTurnBasedMatch_loadMatchWithID_withCompletionHandler_", c => { c.Reply["match"] = TurnBasedMatches().FirstOrDefault(m => m["matchID"] == c.Arg("matchID")); return null; } },
			{ "UP_GKTurnBasedMatch_loadMatchesWithCompletionHandler_", c => { c.Reply["matches"] = TurnBasedMatches(); return null; } },
			{ "UP_GKTurnBasedMatch_sendExchangeToParticipants_data_localizableMessageKey_arguments_timeout_completionHandler_", c => {
				var x = NewObject("GKTurnBasedExchange");
				x["exchangeID"] = x.Uuid; x["status"] = "1"; // Active
				x["recipients"] = c.Arg("participants"); x["data"] = c.Arg("data"); x["message"] = c.Arg("key");
				x["sender"] = c.Self["currentParticipant"] ?? "";
				c.Self["exchanges"] = c.Self["activeExchanges"] = (string)ArgValue(Refs(c.Self["exchanges"]).Concat(new[] { x }).ToList(), "array");
				c.Reply["exchange"] = x;
				return null;
			} },
			{ "UP_GKTurnBasedMatch_endTurnWithNextParticipant_matchData_completionHandler_", EndTurn },
			{ "UP_GKTurnBasedMatch_endTurnWithNextParticipants_turnTimeout_matchData_completionHandler_", EndTurn },
			{ "UP_GKVoiceChat_start", c => { c.Self["active"] = "true"; return null; } },
			{ "UP_GKVoiceChat_stop", c => { c.Self["active"] = "false"; return null; } },

			// OpenGLES
			{ "UP_EAGLContext_setCurrentContext_", c => { s_singletons["UP_EAGLContext_currentContext"] = c.Arg("context"); return "true"; } },

			// CoreImage
			{ "UP_CIImage_alloc_initWithCGImage_", ImageOfCGImage },
			{ "UP_CIImage_alloc_initWithCGImage_options_", ImageOfCGImage },
			{ "UP_CIImage_alloc_initWithCVPixelBuffer_", ImageOfCGImage }, // a pixel buffer the device made (camera, video) knows its size
			{ "UP_CIImage_alloc_initWithCVPixelBuffer_options_", ImageOfCGImage },
			{ "UP_CIImage_alloc_initWithTexture_size_flipped_colorSpace_", c => ImageWithExtent(Generic(c), SizeRect(c.Arg("size"))) },
			{ "UP_CIImage_imageByCroppingToRect_", c => {
				double[] a = RectOf(c.Self["extent"]), b = RectOf(c.Arg("r"));
				double x = Math.Max(a[0], b[0]), y = Math.Max(a[1], b[1]);
				double w = Math.Max(0, Math.Min(a[0] + a[2], b[0] + b[2]) - x), h = Math.Max(0, Math.Min(a[1] + a[3], b[1] + b[3]) - y);
				return ImageWithExtent(Generic(c), w > 0 && h > 0 ? RectJson(x, y, w, h) : RectJson(0, 0, 0, 0));
			} },
			{ "UP_CIImage_imageByApplyingTransform_", c => ImageWithExtent(Generic(c), c.Self["extent"]) },
			{ "UP_CIFilter_filterWithName_keysAndValues_", c => {
				var f = Find(Generic(c));
				var kv = JsonNode.Parse(c.Arg("key0") ?? "null");
				if (kv is JsonObject) foreach (var p in (JsonObject)kv) f[p.Key] = Value(p.Value);
				if (kv is JsonArray) for (int i = 0; i + 1 < ((JsonArray)kv).Count; i += 2) f[kv[i].ToString()] = Value(kv[i + 1]);
				return f.Uuid;
			} },
			{ "UP_CIFilter_get_outputImage", c => {
				var input = Find(c.Self["inputImage"]);
				// No pixels are filtered. The output only copies the input's extent, even for
				// filters such as CIGaussianBlur whose real output extent grows.
				return input == null ? "" : ImageWithExtent(NewObject("CIImage").Uuid, input["extent"]);
			} },
			{ "UP_CIFilter_inputKeys", c => (string)ArgValue(new[] { "inputImage" }.Concat(c.Self.Props.Keys.Where(k => k.StartsWith("input"))).Distinct().ToList(), "array") },
			{ "UP_CIFilter_outputKeys", c => "[\"outputImage\"]" },
			{ "UP_CIContext_createCGImage_fromRect_", c => {
				// Nothing is rendered: the CGImage only records the rectangle's size and the
				// source image.
				double[] r = RectOf(c.Arg("r"));
				var img = NewObject("CGImage");
				img["size"] = string.Format(Inv, "{{\"_t\":\"Size\",\"width\":{0},\"height\":{1}}}", r[2], r[3]);
				img["image"] = c.Arg("im");
				return img.Uuid;
			} },
			{ "UP_CIDetector_featuresInImage_", FaceFeatures },
			{ "UP_CIDetector_featuresInImage_options_", FaceFeatures },
			{ "UP_CIColor_colorWithRed_green_blue_", c => { var o = Find(Generic(c)); o["alpha"] = "1"; return o.Uuid; } },
			{ "UP_CIVector_count", c => new[] { "x", "y", "z", "w" }.Count(k => c.Self[k] != null).ToString(Inv) },
			{ "UP_CIVector_valueAtIndex_", c => { int i = int.Parse(c.Arg("index"), Inv); return i < 4 ? c.Self[new[] { "x", "y", "z", "w" }[i]] ?? "0" : "0"; } },
		};

		static string ReportScores(NativeCall c) {
			s_reportedScores.AddRange(Refs(c.Arg("scores")).Select(o => o.Uuid));
			return null;
		}

		static string LoadLeaderboards(NativeCall c) {
			c.Reply["leaderboards"] = LeaderboardIds().Select(id => { var l = NewObject("GKLeaderboard"); l["identifier"] = l["category"] = l["title"] = id; return l; }).ToList();
			return null;
		}

		static List<string> LeaderboardIds() {
			return s_reportedScores.Select(u => Find(u)).Where(s => s != null)
				.Select(s => s["leaderboardIdentifier"] ?? s["category"]).Where(id => !string.IsNullOrEmpty(id)).Distinct().ToList();
		}

		static string SendData(NativeCall c, string receiveMethod, List<string> to) {
			var data = Find(c.Arg("data"));
			SentData.Add(new SentDatum { Sender = c.Self, Data = data, Bytes = Bytes(data), To = to });
			if (EchoSentData && Handlers(c.Self, receiveMethod).Count > 0) {
				string from = to.FirstOrDefault() ?? RemotePlayerID;
				if (receiveMethod.StartsWith("match:")) Raise(c.Self, receiveMethod, c.Self, data, from);
				else Raise(c.Self, receiveMethod, data, from, c.Self, c.Self["context"]);
			}
			// The real sendData returns NO and sets its error when sending fails; here it always
			// succeeds.
			return "true";
		}

		/// <summary>The playerID of the device's own player (the first participant of the turn-based matches it finds).</summary>
		public const string LocalPlayerID = "G:local";

		static List<NativeObject> TurnBasedMatches() {
			return s_objects.Values.Where(o => o.Class == "GKTurnBasedMatch" && o["matchID"] != null).ToList();
		}

		static string EndTurn(NativeCall c) {
			Generic(c); // keeps matchData, nextParticipant(s), ...
			c.Self["currentParticipant"] = c.Arg("nextParticipant") ?? Refs(c.Arg("nextParticipants")).Select(o => o.Uuid).FirstOrDefault() ?? "";
			return null;
		}

		static byte[] Bytes(NativeObject data) {
			string b64 = data == null ? null : data["base64String"];
			return string.IsNullOrEmpty(b64) ? new byte[0] : Convert.FromBase64String(b64);
		}

		static string ImageOfCGImage(NativeCall c) {
			var cg = Find(c.Arg("image") ?? c.Arg("buffer"));
			return ImageWithExtent(Generic(c), cg == null ? RectJson(0, 0, 0, 0) : SizeRect(cg["size"]));
		}

		static string ImageWithExtent(string uuid, string extent) {
			var o = Find(uuid);
			if (o != null) o["extent"] = extent ?? RectJson(0, 0, 0, 0);
			return uuid;
		}

		static string SizeRect(string sizeJson) {
			var s = string.IsNullOrEmpty(sizeJson) ? null : JsonNode.Parse(sizeJson) as JsonObject;
			return s == null ? RectJson(0, 0, 0, 0) : RectJson(0, 0, (double)s["width"], (double)s["height"]);
		}

		/// <summary>One face in the middle of the image: bounds, both eyes and the mouth.</summary>
		static string FaceFeatures(NativeCall c) {
			var image = Find(c.Arg("image"));
			double[] e = RectOf(image == null ? null : image["extent"]);
			// Real detection depends on the image; here there is always one face. With an extent
			// of 0,0,100,200, the bounds are 25,50,50,100, the eyes are at y 115 and the mouth at
			// y 80, because Core Image's origin is at the bottom left.
			double w = e[2] / 2, h = e[3] / 2, x = e[0] + e[2] / 4, y = e[1] + e[3] / 4;
			Func<double, double, string> point = (px, py) => string.Format(Inv, "{{\"_t\":\"Vector2\",\"x\":{0},\"y\":{1}}}", px, py);
			var face = NewObject("CIFaceFeature");
			face["type"] = "Face";
			face["bounds"] = RectJson(x, y, w, h);
			face["hasLeftEyePosition"] = face["hasRightEyePosition"] = face["hasMouthPosition"] = "true";
			face["leftEyePosition"] = point(x + w * 0.3, y + h * 0.65);
			face["rightEyePosition"] = point(x + w * 0.7, y + h * 0.65);
			face["mouthPosition"] = point(x + w * 0.5, y + h * 0.3);
			return "[" + Ref(face) + "]";
		}

		/// <summary>A JSON value as a property: a reference by its uuid, a string as itself, others as JSON.</summary>
		static string Value(JsonNode n) {
			if (n is JsonObject && (string)n["_t"] == "ref") return (string)n["uuid"];
			if (n is JsonValue && n.GetValueKind() == System.Text.Json.JsonValueKind.String) return (string)n;
			return n == null ? "" : n.ToJsonString();
		}
	}
}
