/*
 * Shows the average frame rate in a GUIText every updateInterval seconds. On Awake it also sets
 * the target frame rate to 300.
 */
using UnityEngine;

[System.Serializable]
public class fps : MonoBehaviour
{
	public float updateInterval = 0.5f;
	float accum;
	int frames;
	float timeleft;

	public virtual void Start()
	{
		// Without a GUIText the script disables itself, so Update never runs.
		if (!GetComponent<GUIText>())
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// A paused frame has no deltaTime and counts as a rate of 0.
		accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
		++frames;
		if (timeleft <= 0)
		{
			// The value shown is the mean of the per-frame rates. Frames at 50 and 100 fps show
			// "75.00".
			GetComponent<GUIText>().text = string.Empty + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void Awake()
	{
		Application.targetFrameRate = 300;
	}

	public virtual void Main()
	{
	}
}
