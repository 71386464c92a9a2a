namespace WordGames
{
	// A sound effect waiting in the AudioManager's queue; the queue counts m_delay down in place.
	public class QueuedSFX
	{
		public int m_sfxIndex;
		public float m_delay;
	}
}
