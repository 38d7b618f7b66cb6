/*
 * Counts down a budget of seconds and writes it as zero-padded "MM:SS" into
 * guiManager.timeToDisplay each frame while counting. Calibrate runs first and records the
 * starting budget and the initial text that Restart shows again. StartCounting fixes an end time,
 * Update takes end time minus now plus all paused time, and counting stops at zero. Pauses may
 * overlap, and the clock resumes when the last one ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
	public GUIManager guiManager;

	public int gameTime;

	private bool canCount;

	private string displaySTime = "00:00";

	private int minutes;

	private int seconds;

	private string displayTime;

	private string minutesS;

	private string secondsS;

	private float startTime;

	private float pauseStartTime;

	private float pauseTime;

	private int pauseCount;

	private int startingGameTime;

	public void Calibrate()
	{
		this.startingGameTime = this.gameTime;
		float remaining = this.gameTime;
		this.minutes = 0;
		this.seconds = 0;
		// Splits whole seconds, so 125 gives 2 minutes and 5 seconds, shown as "02:05".
		while (remaining >= 60f)
		{
			this.minutes++;
			remaining -= 60f;
		}
		this.seconds = Mathf.CeilToInt(remaining);
		if (this.minutes < 10)
		{
			this.minutesS = "0" + this.minutes.ToString();
		}
		else
		{
			this.minutesS = this.minutes.ToString();
		}
		if (this.seconds < 10)
		{
			this.secondsS = "0" + this.seconds.ToString();
		}
		else
		{
			this.secondsS = this.seconds.ToString();
		}
		this.displaySTime = this.minutesS + ":" + this.secondsS;
		this.guiManager.timeToDisplay = this.displaySTime;
	}

	private void Update()
	{
		if (this.canCount)
		{
			// For example, a 90 s budget started at 10 s has end time 100; at 40.4 s, after 5 s
			// paused, this gives 64.6, which rounds to 65 and shows "01:05".
			this.gameTime = Mathf.RoundToInt(this.startTime - Time.time + this.pauseTime);
			float remaining = this.gameTime;
			this.minutes = 0;
			this.seconds = 0;
			while (remaining >= 60f)
			{
				this.minutes++;
				remaining -= 60f;
			}
			this.seconds = Mathf.CeilToInt(remaining);
			if (this.minutes < 10)
			{
				this.minutesS = "0" + this.minutes.ToString();
			}
			else
			{
				this.minutesS = this.minutes.ToString();
			}
			if (this.seconds < 10)
			{
				this.secondsS = "0" + this.seconds.ToString();
			}
			else
			{
				this.secondsS = this.seconds.ToString();
			}
			this.displayTime = this.minutesS + ":" + this.secondsS;
			this.guiManager.timeToDisplay = this.displayTime;
			if (this.gameTime <= 0)
			{
				this.canCount = false;
			}
		}
	}

	public void Restart()
	{
		this.canCount = false;
		this.gameTime = this.startingGameTime;
		this.pauseTime = 0f;
		this.guiManager.timeToDisplay = this.displaySTime;
	}

	public void StartCounting()
	{
		this.startTime = this.gameTime + Time.time;
		this.canCount = true;
	}

	public void PauseCounting()
	{
		this.canCount = false;
		// Only the first of overlapping pauses records the start time, and ContinueCounting adds
		// the elapsed time once the count is back to zero.
		if (this.pauseCount++ == 0)
		{
			this.pauseStartTime = Time.time;
		}
	}

	public void ContinueCounting()
	{
		if (--this.pauseCount > 0)
		{
			return;
		}
		this.pauseTime += Time.time - this.pauseStartTime;
		this.canCount = true;
	}

	public string CalculateRemTime()
	{
		return this.displayTime;
	}

	public IEnumerator TimeModifier()
	{
		this.PauseCounting();
		// Holds the clock for five seconds, so the player gains that much time.
		yield return new WaitForSeconds(5f);
		this.ContinueCounting();
		yield break;
	}
}
