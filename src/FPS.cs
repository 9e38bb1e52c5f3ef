/*
 * Shows the average frame rate in a label, recomputed every updateInterval seconds from per-frame
 * samples. If no label is assigned, the component disables itself in Start.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	public UILabel FPS_Text;
	public float updateInterval = 0.5f;
	
	private float accum; 
	private float frames; 
	private float timeleft;
	// Use this for initialization
	void Start () {
    
		if(FPS_Text == null) {
			print ("FramesPerSecond needs a UILabel component!");
			enabled = false;
			return;
		}
		Debug.Log ("FPS called");
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update () { 
		
		timeleft -= Time.deltaTime;
		// Adds the instantaneous rate scaled by timeScale; for example, deltaTime 0.02 at
		// timeScale 1 adds 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update FPS
		if( timeleft <= 0.0 )
		{
			// Averages the interval's samples: 30 frames summing to 1500 show "FPS = 50.00".
			FPS_Text.text = "FPS = " + ( accum/frames ).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		
	}
}
