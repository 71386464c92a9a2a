/*
 * A single sound manager that survives scene loads and plays sound effects and looping music
 * according to the "On"/"Off" settings in PlayerPrefs. Every static method goes through
 * m_instance, so none of them can be called before Awake has run. UpdateAudioPrefs loads the
 * settings into fields, then starts or pauses the music. Delayed effects are queued as QueuedSFX
 * entries, which FixedUpdate counts down and passes to the immediate PlaySFX.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WordGames
{
	public class AudioManager : MonoBehaviour
	{
		public const int SFX_HM_SCRAPE = 0;
		public const int SFX_DING = 2;
		public const int SFX_WS_CLICK = 3;
		
		public List<AudioClip> m_sfxList;
		public AudioSource m_musicSource;
		private static AudioManager m_instance;
		private bool m_isMute;
		private bool m_isSFXOn;
		private string m_music;
		private List<QueuedSFX> m_queueList;
		
		private void Awake()
		{
			// A second copy destroys itself, so the first instance is the only one that static
			// calls reach.
			if(m_instance) {
			    Destroy(gameObject);
			} else {
			    m_instance = this;
			    DontDestroyOnLoad(gameObject);
				Debug.Log("AudioManager Awake");
				m_queueList = new List<QueuedSFX>();
				UpdateAudioPrefs();
			}
		}
		
		private void FixedUpdate()
		{
			if(m_instance.m_queueList.Count > 0)
			{
				for(int ii = 0; ii < m_instance.m_queueList.Count; ++ii)
				{
					// Delays count down in fixed-timestep steps; for example, 0.3 s at a
					// fixedDeltaTime of 0.02 plays after roughly 16 steps.
					m_instance.m_queueList[ii].m_delay -= Time.fixedDeltaTime;
					if(m_instance.m_queueList[ii].m_delay < 0)
					{
						PlaySFX(m_instance.m_queueList[ii].m_sfxIndex);
						m_instance.m_queueList.RemoveAt(ii);
						// Stepping back after RemoveAt keeps the entry that shifted into slot ii
						// from being skipped.
						ii--;
					}
				}
			}
		}
		
		public static void UpdateAudioPrefs()
		{
			// A missing key reads as an empty string, so that case turns sound effects off and
			// counts as muted.
			m_instance.m_isSFXOn = PlayerPrefs.GetString("settingsSFX").Equals("On");
			m_instance.m_isMute = !PlayerPrefs.GetString("settingsSound").Equals("On");
			
			m_instance.m_music = PlayerPrefs.GetString("settingsMusic");
			Debug.Log("Music is : " + m_instance.m_music);
			if(m_instance.m_music.Equals("On") && !m_instance.m_isMute)
			{
				PlayMusic();
			}
			else
			{
				StopMusic();
			}
		}
		
		public static void PlaySFX(int index)
		{
			if(m_instance.m_isMute || !m_instance.m_isSFXOn) return;
			// Indexes past the end of the clip list are ignored without error.
			if(m_instance.m_sfxList.Count > index)
			{
				AudioSource.PlayClipAtPoint(m_instance.m_sfxList[index], Vector3.zero);
			}
		}
		
		/// <summary>
		/// Mute and SFX settings are checked here when the effect is queued, and again by the
		/// immediate overload when it finally plays.
		/// </summary>
		public static void PlaySFX(int index, float delay)
		{
			if(m_instance.m_isMute || !m_instance.m_isSFXOn) return;
			QueuedSFX newSFX = new QueuedSFX();
				newSFX.m_sfxIndex = index;
				newSFX.m_delay = delay;
			m_instance.m_queueList.Add(newSFX);
		}
		
		public static void PlayMusic()
		{
			if(m_instance.m_isMute || m_instance.m_music.Equals("Off")) return;
			if(m_instance.m_musicSource)
			{
				m_instance.m_musicSource.loop = true;
				m_instance.m_musicSource.Play();
			}
		}
		
		public static void StopMusic()
		{
			if(m_instance.m_musicSource)
			{
				m_instance.m_musicSource.Pause();
			}
		}
	}
}
