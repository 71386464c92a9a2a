using UnityEngine;
using System;

// An immediate mode (OnGUI) alert: a box with a title, a message and two buttons.
// The left button answers 0, the right one 1 (no right button when its text is null); then the dialog closes.
public class GUIAlertDialog : MonoBehaviour
{
	private const float DIALOG_WIDTH = 400;
	private const float DIALOG_HEIGHT = 220;
	private const float MARGIN = 10;
	private const float TITLE_HEIGHT = 30;
	private const float BUTTON_HEIGHT = 40;

	private string m_title;
	private string m_message;
	private string m_leftButton;
	private string m_rightButton;
	private Action<int> m_handler;
	private bool m_isClosed;

	public static GUIAlertDialog ShowAlertDialog(string title, string message, string leftButton, string rightButton, Action<int> handler)
	{
		GameObject dialogObject = new GameObject("_GUIAlertDialog");
		DontDestroyOnLoad(dialogObject);
		GUIAlertDialog dialog = dialogObject.AddComponent<GUIAlertDialog>();
		dialog.m_title = title;
		dialog.m_message = message;
		dialog.m_leftButton = leftButton;
		dialog.m_rightButton = rightButton;
		dialog.m_handler = handler;
		dialog.m_isClosed = false;
		return dialog;
	}

	//the whole dialog, centred on the screen
	public static Rect GetDialogRect()
	{
		float width = Mathf.Min(DIALOG_WIDTH, Screen.width - 2 * MARGIN);
		float height = Mathf.Min(DIALOG_HEIGHT, Screen.height - 2 * MARGIN);
		return new Rect((Screen.width - width) * 0.5f, (Screen.height - height) * 0.5f, width, height);
	}

	//button 0 (left) or 1 (right), in GUI coordinates (y down)
	public static Rect GetButtonRect(int index)
	{
		Rect box = GetDialogRect();
		float buttonWidth = (box.width - 3 * MARGIN) * 0.5f;
		return new Rect(box.x + MARGIN + index * (buttonWidth + MARGIN), box.y + box.height - MARGIN - BUTTON_HEIGHT, buttonWidth, BUTTON_HEIGHT);
	}

	void OnGUI()
	{
		if(m_isClosed) return;

		Rect box = GetDialogRect();
		GUI.Box(box, m_title);
		GUI.Label(new Rect(box.x + MARGIN, box.y + TITLE_HEIGHT, box.width - 2 * MARGIN, box.height - TITLE_HEIGHT - BUTTON_HEIGHT - 2 * MARGIN), m_message);

		if(GUI.Button(GetButtonRect(0), m_leftButton)) {
			Close(0);
		}
		else if(!string.IsNullOrEmpty(m_rightButton) && GUI.Button(GetButtonRect(1), m_rightButton)) {
			Close(1);
		}
	}

	private void Close(int result)
	{
		m_isClosed = true;
		Destroy(gameObject);
		if(m_handler != null) {
			m_handler(result);
		}
	}
}
