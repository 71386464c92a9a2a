using UnityEngine;

public class DebugPanel : MonoBehaviour
{
	void Start ()
	{
		// The panel hides its own GameObject on start and stays off until something activates it.
		NGUITools.SetActive(transform.gameObject, false);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
