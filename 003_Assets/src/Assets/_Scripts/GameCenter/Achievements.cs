// The game's achievements; each value indexes its id in Constants.achievementIDs, so keep the same order.
public enum Achievements
{
	WordSearchEagleEyes = 0,
	WordSearchFantastic = 1,
}
