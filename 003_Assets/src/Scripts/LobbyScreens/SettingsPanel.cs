/*
 * Each handler flips or cycles a string setting in PlayerPrefs, saves it and rewrites all five
 * labels from the stored values. The sound toggles also make AudioManager reread its prefs. Awake
 * subscribes to GameEventManager.OrientationChange and applies the current orientation, which sets
 * the UIRoot's height and turns the background. CleanUp removes that subscription, so it belongs
 * before the panel goes away.
 */
using UnityEngine;

namespace WordGames
{
	public class SettingsPanel : MonoBehaviour
	{
		public UILabel m_soundLabel;
		public UILabel m_musicLabel;
		public UILabel m_sfxLabel;
		public UILabel m_difficultyLabel;
		public UILabel m_keyboardLabel;
		private UITexture m_background;

		private static readonly string[] DIFFICULTIES = { "Easy", "Normal", "Hard" };

		private void Awake()
		{
			Debug.Log("SettingsPanel Awake");
			m_background = GetComponentInChildren<UITexture>();
			GameEventManager.OrientationChange += OrientationChange;
			// Applies the starting layout right away. This needs m_background from the line above,
			// or the rotation would hit null.
			OrientationChange(Screen.width > Screen.height);

			m_background.width = 1800;
			m_background.height = 768;
		}

		public void OrientationChange(bool isLandscape)
		{
			UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
			if (isLandscape) {
				root.manualHeight = 768;
				m_background.transform.rotation = Quaternion.identity;
			}
			else {
				root.manualHeight = 1024;
				// Resetting to identity before turning keeps repeated portrait events from
				// stacking 90° turns.
				m_background.transform.rotation = Quaternion.identity;
				m_background.transform.Rotate(Vector3.forward, 90.0f);
			}
		}

		public void UpdateButtonLabels()
		{
			m_soundLabel.text = "Sound: " + PlayerPrefs.GetString("settingsSound");
			m_musicLabel.text = "Music: " + PlayerPrefs.GetString("settingsMusic");
			m_sfxLabel.text = "SFX: " + PlayerPrefs.GetString("settingsSFX");
			m_difficultyLabel.text = "Hangman: " + PlayerPrefs.GetString("settingsHangmanDifficulty");
			m_keyboardLabel.text = "Keyboard: " + PlayerPrefs.GetString("settingsKeyboardLayout");
		}

		public void ToggleSound()
		{
			ToggleSetting("settingsSound");
		}

		public void ToggleMusic()
		{
			ToggleSetting("settingsMusic");
		}

		public void ToggleSFX()
		{
			ToggleSetting("settingsSFX");
		}

		// Easy -> Normal -> Hard -> Easy
		public void ChangeDifficulty()
		{
			string difficulty = PlayerPrefs.GetString("settingsHangmanDifficulty");
			// A missing or unknown value gives index -1, so the next is Easy: (-1 + 1) % 3 = 0.
			// Hard (2) wraps the same way, since 3 % 3 = 0.
			int index = System.Array.IndexOf(DIFFICULTIES, difficulty);
			PlayerPrefs.SetString("settingsHangmanDifficulty", DIFFICULTIES[(index + 1) % DIFFICULTIES.Length]);
			PlayerPrefs.Save();
			UpdateButtonLabels();
		}

		// ABC <-> Qwerty
		public void ChangeKeyboardLayout()
		{
			// Any value other than Qwerty, stored or not, switches to Qwerty.
			if (PlayerPrefs.GetString("settingsKeyboardLayout").Equals("Qwerty")) {
				PlayerPrefs.SetString("settingsKeyboardLayout", "ABC");
			}
			else {
				PlayerPrefs.SetString("settingsKeyboardLayout", "Qwerty");
			}
			PlayerPrefs.Save();
			UpdateButtonLabels();
		}

		public void ExitSettings()
		{
			GameEventManager.TriggerExitSettings();
		}

		private void ToggleSetting(string key)
		{
			// Any value other than On, stored or not, becomes On.
			if (PlayerPrefs.GetString(key).Equals("On")) {
				PlayerPrefs.SetString(key, "Off");
			}
			else {
				PlayerPrefs.SetString(key, "On");
			}
			PlayerPrefs.Save();
			// Audio follows the new value at once, not only on the next start.
			AudioManager.UpdateAudioPrefs();
			UpdateButtonLabels();
		}

		public void CleanUp()
		{
			// Without this, the static event would keep calling a destroyed panel.
			GameEventManager.OrientationChange -= OrientationChange;
		}
	}
}
