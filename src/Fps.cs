using UnityEngine;

[System.Serializable]
public class Fps : MonoBehaviour {
	public float updateInterval = 0.5f;

	private float accum = 0.0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	public virtual void Start()
	{

		// Without a GUIText the script disables itself, so Update never runs.
		if( !guiText ) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// At deltaTime 0.02 and timeScale 1 this adds 50; at timeScale 0 it adds 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f )
		{
			// display two fractional digits (f2 format)
			guiText.text = ""+( accum/frames).ToString("f2");
			// Counters restart so each readout averages only its own interval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
