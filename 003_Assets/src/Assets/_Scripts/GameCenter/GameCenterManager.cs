/*
 * Reporting clamps the value, compares it with the stored one, and saves and logs only a rise.
 * Reaching 100 also logs the earning through GameGlobal. The alert lists every id in
 * Constants.achievementIDs.
 */
using UnityEngine;
using System.Text;

// Achievement progress (0 to 100 percent) kept in PlayerPrefs under "GCAchievement" + the achievement's id,
// and shown through a GUIAlertDialog.
public static class GameCenterManager
{
	private const string kAchievementPrefix = "GCAchievement";

	public static string GetAchievementID(Achievements achievement)
	{
		// For example, WordSearchFantastic (1) reads achievementIDs[1], and a value past the
		// array's end throws IndexOutOfRangeException.
		return Constants.achievementIDs[(int)achievement];
	}

	public static float GetAchievementProgress(Achievements achievement)
	{
		// An achievement never reported reads 0.
		return PlayerPrefs.GetFloat(kAchievementPrefix + GetAchievementID(achievement), 0.0f);
	}

	//progress never goes back
	public static void ReportAchievementsProgress(Achievements achievement, float progress)
	{
		// For example, 130 becomes 100 and -5 becomes 0.
		progress = Mathf.Min(100.0f, Mathf.Max(0.0f, progress));
		float current = GetAchievementProgress(achievement);
		// Equal or lower progress leaves without writing. Once 100 is stored nothing is rewritten,
		// and the earned log fires only on the first report to reach 100.
		if(progress <= current) {
			return;
		}
		PlayerPrefs.SetFloat(kAchievementPrefix + GetAchievementID(achievement), progress);
		PlayerPrefs.Save();
		Debug.Log("Achievement " + GetAchievementID(achievement) + ": " + progress + "%");
		if(progress >= 100.0f) {
			GameGlobal.LogAction("Achievement earned: " + GetAchievementID(achievement));
		}
	}

	public static void ShowAchievementUI()
	{
		StringBuilder message = new StringBuilder();
		for(int i = 0; i < Constants.achievementIDs.Length; i++) {
			Achievements achievement = (Achievements)i;
			// Progress is floored, so 99.9 shows as 99%.
			message.Append(GetAchievementID(achievement) + ": " + Mathf.FloorToInt(GetAchievementProgress(achievement)) + "%");
			if(i < Constants.achievementIDs.Length - 1) {
				message.Append("\n");
			}
		}
		// There is no handler, so OK only closes the dialog.
		GUIAlertDialog.ShowAlertDialog("Achievements", message.ToString(), Constants.OK, null, null);
	}
}
