/*
 * Shows recent debug lines in a GUIText anchored to a screen corner, edge or centre. Each Update
 * drains the queued lines in the static messages list into messageHistory, newest first, trims it
 * to numberOfLines and renders it with the oldest line at the top. SetPosition places the text
 * whenever the anchor or offset changes, and OnDisable destroys the text object. Start disables
 * the component, so Update runs only after it is enabled again.
 */
using UnityEngine;
using System;
using System.Collections;



public class DebugStreamer : MonoBehaviour
{
	public int numberOfLines = 5;
	public int pixelOffset = 5;
	public bool showLineMovement = false;
	public TextAnchor anchorAt;
	public Font debugFont;
	
	private GameObject guiObj;
	private GUIText guiTxt;
	
	private TextAnchor _anchorAt;
	private float _pixelOffset;
	private bool _showLineMovement;
	
	private ArrayList messageHistory = new ArrayList();
	/// <summary>
	/// Static so Clear can empty it without an instance. Update clears it after each pass, so a
	/// line is shown once.
	/// </summary>
	private static ArrayList messages = new ArrayList();
	private int messageHistoryLength;
	private string displayText;
	
	private string[] pattern = new string[] {"-", "\\", "|","/"};
	private int patternIndex = 0;
	
	void Awake()
	{
	}
	
	public static void Clear()
	{
		messages.Clear();
	}
	
	public static void Log(string s)
	{
	}
	
	
	void Start ()
	{
		enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The cached copies let SetPosition run only when the inspector values change, not every
		// frame.
		if (_anchorAt != anchorAt || _pixelOffset != pixelOffset)
		{
			_anchorAt = anchorAt;
			_pixelOffset = pixelOffset;
			
			SetPosition();
		}
			
		for(int i = 0;i<messages.Count;i++)
		{
			if(showLineMovement)
			{
				messageHistory.Insert(0, (String)(messages[i]) + "\t" + pattern[patternIndex]);                	
				messageHistoryLength = messageHistory.Count;            	
			}
			else
			{
				messageHistory.Insert(0, (String)(messages[i]));            	
			}
			messageHistoryLength = messageHistory.Count;
			
			
			// Steps the spinner through the four pattern glyphs, 0, 1, 2, 3, then back to 0, one
			// step per message.
			patternIndex = (patternIndex +1)%4;
			
			// Drops the oldest entries from the end. With numberOfLines at 5, a sixth message
			// removes the first one seen.
			while(messageHistoryLength>numberOfLines)
			{
				messageHistory.RemoveAt(messageHistory.Count-1);                	
				messageHistoryLength =  messageHistory.Count;
			}
			
			
			displayText = string.Empty;
			
			// Index 0 holds the newest line, so each older entry is put above the text. A history
			// of [C,B,A] yields A, B, C from top to bottom.
			for(int j = 0; j < messageHistory.Count; j++)
			{
				if(j == 0)
					displayText = messageHistory[j] as String;
				else
					displayText = (messageHistory[j] as String) + "\n" + displayText;
			}
			
			guiTxt.text = displayText;
		}
		messages.Clear();
	}
	
	public void OnDisable() 
	{
		if ( guiObj != null ) {
			DestroyImmediate (guiObj.gameObject);
		}
	}
	
	/// <summary>
	/// Positions are viewport coordinates from 0 to 1, and the pixel offset is signed to push the
	/// text inward from its anchored edges. For example, UpperRight sits at (1,1) and an offset of
	/// 5 becomes (-5,-5), 5 px left and 5 px down.
	/// </summary>
	public void SetPosition()
	{
		switch(anchorAt)
		{
		case TextAnchor.UpperLeft:
				guiObj.transform.position = new Vector3(0f,1f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Left;
				guiTxt.pixelOffset = new Vector2(pixelOffset, -pixelOffset);
				break;
		
		case TextAnchor.UpperCenter:
				guiObj.transform.position = new Vector3(0.5f,1f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Center;
				guiTxt.pixelOffset = new Vector2(0, -pixelOffset);
				break;
			
		case TextAnchor.UpperRight:
				guiObj.transform.position = new Vector3(1f,1f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Right;
				guiTxt.pixelOffset = new Vector2(-pixelOffset, -pixelOffset);
				break;
		
		case TextAnchor.MiddleLeft:
				guiObj.transform.position = new Vector3(0f,0.5f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Left;
				guiTxt.pixelOffset = new Vector2(pixelOffset, 0);
				break;
			
		case TextAnchor.MiddleCenter:
				guiObj.transform.position = new Vector3(0.5f,0.5f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Center;
				guiTxt.pixelOffset = new Vector2(0, 0);
				break;
			
		case TextAnchor.MiddleRight:
				guiObj.transform.position = new Vector3(1f,0.5f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Right;
				guiTxt.pixelOffset = new Vector2(-pixelOffset, 0);
				break;
			
		case TextAnchor.LowerLeft:
				guiObj.transform.position = new Vector3(0f,0f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Left;
				guiTxt.pixelOffset = new Vector2(pixelOffset, pixelOffset);
				break;
		
		case TextAnchor.LowerCenter:
				guiObj.transform.position = new Vector3(0.5f,0f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Center;
				guiTxt.pixelOffset = new Vector2(0, pixelOffset);
				break;
			
		case TextAnchor.LowerRight:
				guiObj.transform.position = new Vector3(1f,0f,0f);
				guiTxt.anchor = anchorAt;
				guiTxt.alignment = TextAlignment.Right;
				guiTxt.pixelOffset = new Vector2(-pixelOffset, pixelOffset);
				break;
		}
	}
}
