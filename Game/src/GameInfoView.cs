/*
 * Shows in-game stats. Write-only properties push values into the named Text and Image entries
 * that ViewMono keeps in TextDict and ImgDict. Awake adds a GameInfoViewPresenter after the base
 * setup runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameInfoView : ViewMono {

	protected override void Awake ()
	{
		base.Awake ();
		gameObject.AddComponent<GameInfoViewPresenter>();
	}
	public Color ImgTimeBgColor
	{
		set{ImgDict["imgTimeBg"].color=value;}
	}

	public float Time{
		set{
			TextDict["txtTime"].text=value.ToString();
		}
	}
	public float Distance{
		set{
			TextDict["txtDis"].text=Math.Round(value,2).ToString();

		}
	}
	public int Score{

		set{
			TextDict["txtScore"].text=value.ToString();
			// Turning txtPassScore off and on again runs its OnEnable behaviour anew on every
			// score change.
			TextDict["txtPassScore"].gameObject.SetActive(false);
			TextDict["txtPassScore"].gameObject.SetActive(true);
		}
	}
	public float CurrentSpeed{
		set{
			// Casting truncates the value, so 87.9 shows as "87".
			TextDict["txtCurrentSpeed"].text=((int)value).ToString();
		}
	}

	public int Gear{
		set{
			// Gear is zero-based, so 0 shows as "1".
			TextDict["txtCurrentGear"].text=(value+1).ToString();
		}
	}

	public float HighSpeedOnce{
		set{
			TextDict["txtHighSpeed"].text=Math.Round(value,1).ToString();
		}
	}
	public void ShowOrHideHighSpeed(bool b){
		if (b)
		{
			if (!ImgDict["imgHighSpeed"].gameObject.activeSelf)
				ImgDict["imgHighSpeed"].gameObject.SetActive(true);
		}
		else{
			if(ImgDict["imgHighSpeed"].gameObject.activeSelf)
				ImgDict["imgHighSpeed"].gameObject.SetActive(false);
		}
	}

	public void ShowTimeOrDistance(bool b){
		ImgDict["imgTime"].gameObject.SetActive(b);
	}

	
}
