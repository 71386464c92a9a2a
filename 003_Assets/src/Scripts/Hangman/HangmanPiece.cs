using UnityEngine;

namespace WordGames
{
	/// <summary>
	/// Slides a game object into the required positoin, playing audio upon completion.
	/// </summary>
	public class HangmanPiece : MonoBehaviour
	{
		/// <summary>
		/// Duration in seconds of the slide tween.
		/// </summary>
		private const float SLIDE_DURATION = 0.4f;
	
		public Vector2 m_startPos;
		public float m_startRot;
		public Vector2 m_endPos;
		
		/// <summary>
		/// Unity's Awake function. Jumps the object to the predefined Start Position/Rotation.
		/// </summary>
		private void Awake()
		{
			JumpToStartPosition();
		}
		
		/// <summary>
		/// Jumps the object to the predefined Start Position/Rotation.
		/// </summary>
		public void JumpToStartPosition()
		{
			transform.localPosition = m_startPos;
			transform.rotation = Quaternion.identity;
			// Resetting to identity first makes m_startRot an absolute angle, not one added to
			// whatever rotation the object already had.
			transform.Rotate(Vector3.forward, m_startRot);
		}
		
		/// <summary>
		/// Jumps the object to the predefined End Position/Rotation.
		/// </summary>
		public void JumpToEndPosition()
		{
			transform.localPosition = m_endPos;
			transform.rotation = Quaternion.identity;
		}
		
		/// <summary>
		/// Slides object from start to end pos/rot, also playing appropriate audio.
		/// </summary>
		public void SlideIntoPlace()
		{
			// A throwaway target under the same parent, so m_endPos is read in the same local
			// space as m_startPos. It is destroyed by the one-shot handler once the tween
			// finishes.
			Transform target = new GameObject().transform;
			target.parent = transform.parent;
			target.localPosition = m_endPos;
			target.localScale = Vector3.one;
			TweenTransform tt = TweenTransform.Begin(this.gameObject, SLIDE_DURATION, target);
			// SlideComplete is looked up by name, so renaming it silently stops the completion
			// sound.
			tt.onFinished.Add(new EventDelegate(this,"SlideComplete"));
			EventDelegate.Add(tt.onFinished, new EventDelegate(delegate { Destroy(target.gameObject); }), true);
			tt.method = UITweener.Method.EaseOut;
			AudioManager.PlaySFX(AudioManager.SFX_HM_SCRAPE);
		}
		
		/// <summary>
		/// Triggered when tween function has finished, plays completion audio.
		/// </summary>
		public void SlideComplete()
		{
			AudioManager.PlaySFX(1);
		}
	}
}
