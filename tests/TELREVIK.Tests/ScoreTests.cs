/*
 * Checks leaderboards in the GameKit stub. Scores reported by ReportScore or ReportScores are kept
 * per category. Leaderboards, category lists and leaderboard sets then load from those scores,
 * each through a callback answered after Frame().
 */
using System.Linq;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using Xunit;

namespace TELREVIK.Tests {
	public class ScoreTests : DeviceTest {
		static GKScore Score(string category, long value) { return new GKScore(category) { value = value }; }

		[Fact]
		public void ReportedScoresLoadRankedOnTheirLeaderboard() {
			bool reported = false;
			// reported is true only when the callback gets a null error.
			Score("words.best", 500).ReportScore(e => reported = e == null);
			// A null completion handler is accepted.
			GKScore.ReportScores(new object[] { Score("words.best", 900), Score("hangman.best", 700) }, null);
			Frame();
			Assert.True(reported);
			object[] scores = null;
			new GKLeaderboard { category = "words.best" }.LoadScores((s, e) => scores = s);
			Frame();
			var loaded = scores.Cast<GKScore>().ToList();
			// The 900 and 500 on words.best come back highest first, ranked 1 and 2, and the 700
			// on hangman.best is left out.
			Assert.Equal(new long[] { 900, 500 }, loaded.Select(s => s.value));
			Assert.Equal(new[] { 1, 2 }, loaded.Select(s => s.rank));
		}

		[Fact]
		public void LoadCategoriesNamesTheLeaderboardsScoredOn() {
			GKScore.ReportScores(new object[] { Score("words.best", 1), Score("hangman.best", 2) }, null);
			object[] categories = null;
			GKLeaderboard.LoadCategories((c, titles, e) => categories = c);
			Frame();
			Assert.Equal(new object[] { "words.best", "hangman.best" }, categories);
		}

		[Fact]
		public void LeaderboardSetLoadsItsLeaderboards() {
			Score("words.best", 1).ReportScore(null);
			object[] sets = null, boards = null;
			GKLeaderboardSet.LoadLeaderboardSets((s, e) => sets = s);
			Frame();
			((GKLeaderboardSet)Assert.Single(sets)).LoadLeaderboards((b, e) => boards = b);
			Frame();
			Assert.Equal("words.best", ((GKLeaderboard)Assert.Single(boards)).identifier);
		}
	}
}
