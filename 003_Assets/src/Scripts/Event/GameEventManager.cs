/*
 * A static event hub that lets panels, the keyboard and settings screens signal one another
 * without holding direct references. Each Trigger method checks its event for null before invoking
 * it, so firing an event that has no subscribers does nothing. Subscribers attach with += and must
 * detach themselves, because static events keep their handlers alive across scenes. ClearEvents
 * resets only GameStart, GameOver, KeyboardRelease and OrientationChange; ExitSettings, QuickHelp
 * and SearchBoardRelease keep their subscribers.
 */
using UnityEngine;

namespace WordGames
{
	public static class GameEventManager
	{
		public delegate void GameEvent();
		/// <summary>
		/// completionTime is the number of seconds the round ran, as accumulated by the panel.
		/// </summary>
		public delegate void GameOverDelegate(bool showDefineWord, bool didWin, float completionTime);
		public delegate void KeyboardDelegate(LetterTile tile);
		public delegate void OrientationDelegate(bool isLandscape);
		public delegate void QuickHelpDelegate(string minigame);
		public delegate void SearchBoardDelegate(string wordSelected);
		
		public static event GameEvent GameStart;
		public static event GameOverDelegate GameOver;
		public static event KeyboardDelegate KeyboardRelease;
		public static event OrientationDelegate OrientationChange;
		public static event GameEvent ExitSettings;
		public static event QuickHelpDelegate QuickHelp;
		public static event SearchBoardDelegate SearchBoardRelease;
		
		public static void TriggerGameStart()
		{
			if(GameStart != null)
			{
				GameStart();
			}
		}
		
		public static void TriggerGameOver(bool showDefineWord, bool didWin, float completionTime)
		{
			if(GameOver != null)
			{
				GameOver(showDefineWord, didWin, completionTime);
			}
		}
		
		public static void TriggerExitSettings()
		{
			if(ExitSettings != null)
			{
				ExitSettings();
			}
		}
		
		public static void TriggerKeyboardRelease(LetterTile tile)
		{
			if(KeyboardRelease != null)
			{
				KeyboardRelease(tile);
			}
		}
		
		public static void TriggerOrientationChange(bool isLandscape)
		{
			if(OrientationChange != null)
			{
				OrientationChange(isLandscape);
			}
		}
		
		public static void TriggerQuickHelp(string minigame)
		{
			if(QuickHelp != null)
			{
				QuickHelp(minigame);
			}
		}
		
		public static void TriggerSearchBoardRelease(string wordSelected)
		{
			if(SearchBoardRelease != null)
			{
				SearchBoardRelease(wordSelected);
			}
		}
		
		public static void ClearEvents()
		{
			GameStart = null;
			GameOver = null;
			KeyboardRelease = null;
			OrientationChange = null;
		}
	}
}
