/*
 * Shows an in-game clock in a UI Text, starting at 11:00 PM and freezing while timeScale is 0.
 * Every 60 scaled seconds adds ten minutes, and every 360 adds an hour. Hours run 11 PM, then 0
 * through 10 AM.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TimeNight : MonoBehaviour
{
	public Text GUITextTimer;
	public int TimerHr;
	public int TimerMn;
	float TimerInterval;
	float TimerIntervalMn;
	public string TimerText;
	public string Timeleng = "HR:";

	public virtual void Start()
	{
		TimerHr = 11;
		GUITextTimer.text = "HR: 11:00 PM";
	}

	public virtual void Update()
	{
		string Format;
		if (Time.timeScale != 0)
		{
			TimerIntervalMn = TimerIntervalMn + Time.deltaTime;
			// Six ten-minute ticks fill the 360-second hour. The sixth wraps 60 to 0 in the same
			// frame the hour advances.
			if (TimerIntervalMn >= 60)
			{
				TimerIntervalMn = 0;
				TimerMn = TimerMn + 10;
				if (TimerMn >= 60)
				{
					TimerMn = 0;
				}
			}
			TimerInterval = TimerInterval + Time.deltaTime;
			if (TimerInterval >= 360)
			{
				// From 10 the hour steps to 11, which is shown as PM, so the cycle repeats every
				// 12 hours.
				if (TimerHr == 11)
				{
					TimerHr = 0;
				}
				else
				{
					TimerHr++;
				}
				// The hour tick also restarts the minutes, so the two clocks never drift apart.
				TimerInterval = 0;
				TimerIntervalMn = 0;
				TimerMn = 0;
			}
			else
			{
				// Only zero minutes get a second 0, giving ":00". Other values are multiples of
				// ten, so 30 reads ":30".
				if (TimerMn == 0)
				{
					Format = "0";
				}
				else
				{
					Format = string.Empty;
				}
				if (TimerHr != 11)
				{
					// A "0" is prefixed to AM hours under 10, so hour 3 reads "03" and hour 10 "10".
					TimerText = Timeleng + (TimerHr < 10 ? " 0" : " ") + TimerHr + ":" + TimerMn + Format + " AM";
				}
				else
				{
					TimerText = Timeleng + " 11:" + TimerMn + Format + " PM";
				}
			}
			// On an hour-tick frame the text is not rebuilt, so the previous string is written
			// again.
			GUITextTimer.text = TimerText;
		}
	}

	public virtual void Main()
	{
	}
}
