/*
 * Shows the frame rate in a GUIText, or in a UILabel when there is no GUIText, coloured red below
 * 10, yellow below 30 and green otherwise.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	
	private float accum = 0; 
	private int frames = 0;
	private float timeleft;
	private UILabel uiLabel;
	
	void Start()
	{
		// Disables itself when neither display is present.
		if (!guiText)
		{
			uiLabel= GetComponent<UILabel>();
			if(!uiLabel)
			{
				Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
				enabled = false;
				return;
			}
		}
		timeleft = updateInterval;
		if(uiLabel)
			uiLabel.text = "here...";
		else
			guiText.text = string.Empty;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums the per-frame rates over updateInterval and then averages them. For example, 30
		// frames at 1/60 s each add 60, giving 60 FPS.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 ) 
		{
			float fps = accum/frames;
			string format = string.Format("{0:F2} FPS",fps);
			if(uiLabel)
				uiLabel.text = format;
			else
				guiText.text = format;
			
			if(fps < 10)
			{
			if(uiLabel)
				uiLabel.color = Color.red;
			else
				guiText.material.color = Color.red;
			}
			else if(fps < 30)
			{
			if(uiLabel)
				uiLabel.color = Color.yellow;
			else
				guiText.material.color = Color.yellow;
			}
			else
			{
				if(uiLabel)
					uiLabel.color = Color.green;
				else
					guiText.material.color = Color.green;
			}
			timeleft = updateInterval;	
			accum = 0.0f;
			frames = 0;
		}
	}
}
