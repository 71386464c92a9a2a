using UnityEngine;

public class AlertBoxDialog : MonoBehaviour
{
	/// <summary>
	/// Always returns null without showing anything. alertBoxHandler is never called, so callers
	/// must cope with null.
	/// </summary>
	public static AlertBoxDialog ShowAlertBox(Transform parent, string alertTitle, string alertText, string leftButtonText, string rightButtonText, bool showModalBackground, AlertBoxComplete alertBoxHandler, float enabledDelay = 0f)
	{
		Debug.Log("AlertBoxDialog is stubbed out!");
		return null;
	}
	
	private event AlertBoxComplete alertBoxComplete;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
