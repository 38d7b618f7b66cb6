/*
 * Counts down a whole-second budget and writes it as a zero-padded "MM:SS" string into
 * guiManager.timeToDisplay every frame while counting. Calibrate must run first: it records the
 * starting budget and the initial string that Restart shows again. StartCounting fixes an end
 * time, Update derives the remaining seconds from it plus the total paused time, and
 * PauseCounting/ContinueCounting add to that paused time so the clock resumes where it stopped;
 * pauses may overlap, and the clock resumes when the last of them ends.
 * Counting stops by itself once the value reaches zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimeManager : MonoBehaviour
{
	public GUIManager guiManager;
	
	public int gameTime;
	private bool canCount;
	
	private int minutes;
	private int seconds;
	
	private string displayTime;
	private string displaySTime = "00:00";
	
	private string minutesS;
	private string secondsS;
	private float startTime;
	
	private float pauseStartTime;
	private float pauseTime;
	private int pauseCount;
	
	private int startingGameTime;
	
	
	public void Calibrate (){
		startingGameTime=gameTime;
		int tempTime=gameTime;
		minutes=0;
		seconds=0;
		// Splits whole seconds into minutes and seconds; for example 125 gives 2 minutes and 5
		// seconds, shown as "02:05".
		while(tempTime>=60){
			minutes+=1;
			tempTime-=60;
		}
		seconds=Mathf.CeilToInt(tempTime);
	
		if(minutes<10)minutesS="0"+minutes;
		else minutesS=minutes.ToString();
	
		if(seconds<10)secondsS="0"+seconds;
		else secondsS=seconds.ToString();
	
		displaySTime=minutesS+":"+secondsS;
		guiManager.timeToDisplay=displaySTime;
	}
	
	
	public void Update (){
	
		if(canCount){
			// Remaining time is the end time minus now plus all paused seconds, and the int cast
			// drops the fraction.
			gameTime=(int)(startTime-Time.time+pauseTime);
			float rTime=gameTime;
			
			minutes=0;
			seconds=0;
			
			while(rTime>=60){
				minutes+=1;
				rTime-=60;
			}
			seconds=Mathf.CeilToInt(rTime);
			
			if(minutes<10)
				minutesS="0"+minutes;
			else minutesS=minutes.ToString();
	
			if(seconds<10)
				secondsS="0"+seconds;
			else secondsS=seconds.ToString();
	
			displayTime=minutesS+":"+secondsS;
			guiManager.timeToDisplay=displayTime;
			
			if(gameTime<=0){
				canCount=false;
			}
		}
		
	}
	
	public void Restart(){
		canCount=false;
		gameTime=startingGameTime;
		pauseTime=0;
		guiManager.timeToDisplay=displaySTime;
	}
	
	public void StartCounting(){
		startTime=gameTime+Time.time;
		canCount=true;
	}
	public void PauseCounting(){
		canCount=false;
		if(pauseCount++==0)
			pauseStartTime=Time.time;
	}
	public void ContinueCounting(){
		if(--pauseCount>0)
			return;
		pauseTime+=Time.time-pauseStartTime;
		canCount=true;
	}
	
	public string CalculateRemTime(){
		return displayTime;
	}
	
	public IEnumerator TimeModifier(){
		PauseCounting();
		yield return new WaitForSeconds(5);
		ContinueCounting();
	}

}
