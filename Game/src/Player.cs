/// <summary>
/// Keeps player progress in PreviewLabs.PlayerPrefs. The constructor loads coins, sign day,
/// tickets, six date-time fields and three type scores with defaults, and each setter writes its
/// value back under its key. Only Coins flushes right away; the other writes wait for a later
/// Flush. level is loaded lazily. Best times and stars go straight to storage under a key plus the
/// level number, and only improvements are kept.
/// </summary>
public class Player{
	public const string STR_LEVEL="STR_LEVEL";
	public const string STR_BESTTIME="STR_BESTTIME";
	public const string STR_STAR="STR_STAR";
	public const string STR_COINS="STR_COINS";//money
	public const string STR_SGIN="STR_SGIN";
	public const string STR_TICKETS="STR_TICKETS";
	public const string STR_YEAR="STR_YEAR";
	public const string STR_MOU="STR_MOU";
	public const string STR_DAY="STR_DAY";
	public const string STR_HOU="STR_HOU";
	public const string STR_MIN="STR_MIN";
	public const string STR_SCE="STR_SCE";
	public const string STR_TYPESCORE="STR_TYPESCORE";
	public int life;
	int coins;
	int signDay;//next time can sign
	int tickets;
	int year;
	int month;
	int day;
	int hour;
	int minute;
	int second;
	int score0;
	int score1;
	int score2;
	public int curLevel=1;
	/// <summary>
	/// -1 means "not read yet". The first get of level caches the stored value, which defaults to
	/// 1.
	/// </summary>
	int tLevel=-1;
	
	public int level{
		get{
			if(tLevel==-1){
				tLevel=PreviewLabs.PlayerPrefs.GetInt(STR_LEVEL,1);
			}
			return tLevel;
		}
		set{
			tLevel=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_LEVEL,value);
		}
	}
	public Player(){
		coins=PreviewLabs.PlayerPrefs.GetInt(STR_COINS,1000);
		signDay=PreviewLabs.PlayerPrefs.GetInt(STR_SGIN,0);
		tickets=PreviewLabs.PlayerPrefs.GetInt(STR_TICKETS,10);
		// When nothing is stored, the date-time fields fall back to fixed constants.
		year=PreviewLabs.PlayerPrefs.GetInt(STR_YEAR,2017);
		month=PreviewLabs.PlayerPrefs.GetInt(STR_MOU,5);
		day=PreviewLabs.PlayerPrefs.GetInt(STR_DAY,31);
		hour=PreviewLabs.PlayerPrefs.GetInt(STR_HOU,15);
		minute=PreviewLabs.PlayerPrefs.GetInt(STR_MIN,17);
		second=PreviewLabs.PlayerPrefs.GetInt(STR_SCE,0);
		// The keys are STR_TYPESCORE0, STR_TYPESCORE1 and STR_TYPESCORE2.
		score0=PreviewLabs.PlayerPrefs.GetInt(STR_TYPESCORE+0,0);
		score1=PreviewLabs.PlayerPrefs.GetInt(STR_TYPESCORE+1,0);
		score2=PreviewLabs.PlayerPrefs.GetInt(STR_TYPESCORE+2,0);
	}
	public int SignDay{
		get {
			return signDay;
		}set{
			signDay=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_SGIN,value);
		}
	}
	public int Tickets{
		get { 
			return tickets;
		}
		set{
			tickets=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_TICKETS,tickets);
		}
	}
	public int Year{
		get{
			return year;
		}
		set{
			year=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_YEAR,year);
		}
	}
	public int Month{
		get{
			return month;
		}
		set{
			month=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_MOU,month);
		}
	}
	public int Day{
		get{
			return day;
		}
		set{
			day=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_DAY,day);
		}
	}
	public int Hour{
		get{
			return hour;
		}
		set{
			hour=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_HOU,hour);

		}
	}
	public int Minute{
		get{
			return minute;
		}
		set{
			minute=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_MIN,minute);

		}
	}
	public int Second{
		get{
			return second;
		}
		set{
			second=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_SCE,second);

		}
	}
	public int Score0{
		get{
			return score0;
		}
		set{
			score0=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_TYPESCORE+0,value);
		}
	}
	public int Score1{
		get{
			return score1;
		}
		set{
			score1=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_TYPESCORE+1,value);
		}
	}
	public int Score2{
		get{
			return score2;
		}
		set{
			score2=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_TYPESCORE+2,value);
		}
	}
	public int Coins{
		get{ 
			return coins;
		}
		set{
			coins=value;
			PreviewLabs.PlayerPrefs.SetInt(STR_COINS,value);
			// Coins is the only Player setter that flushes right away.
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	public void SetBestTime (float t,int level)
	{
		// With no record the default is float.MaxValue, so the first time is always saved. If 42.5
		// is stored, t=40 replaces it and t=45 is ignored.
		float _time = PreviewLabs.PlayerPrefs.GetFloat(STR_BESTTIME+level,float.MaxValue);
		if (t< _time) {
			PreviewLabs.PlayerPrefs.SetFloat(STR_BESTTIME+level,t);

		}
	}
	public float GetBestTime(int level){
		// Here the default is 0, not MaxValue, so 0 means no record.
		return PreviewLabs.PlayerPrefs.GetFloat(STR_BESTTIME+level,0);
	}
	public void SetStars(int star ,int level){
		int _star = PreviewLabs.PlayerPrefs.GetInt(STR_STAR+level,0);
		
		// Stars only rise. A star value of 0 or less is never stored.
		if (star > _star) {
			PreviewLabs.PlayerPrefs.SetInt(STR_STAR+level,star);
			
		}
	}
	public int GetStars(int level){
		return PreviewLabs.PlayerPrefs.GetInt(STR_STAR+level,0);
	}
}
