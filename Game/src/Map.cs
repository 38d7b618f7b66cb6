/// <summary>
/// Stores per-map lock and level state in PreviewLabs.PlayerPrefs under a constant plus id. The
/// lock defaults to true and the level to 1. Price is fixed at 5000.
/// </summary>
public class Map {
	public const string STR_MAPLOCKED="STR_MAPLOCKED";
	public const string STR_LEVEL="STR_LEVEL";
	public const string STR_MAXLEVEL="STR_MAXLEVEL";
	int id;
	public int awardCoins;
	int price;
	bool locked;
	public string name;
	public float time;
	public float useTime;
	public int num;
	int currentLevel;
	int maxLevel;
	public Map(int id){
		this.id=id;
		locked=PreviewLabs.PlayerPrefs.GetBool(STR_MAPLOCKED+id,true);
		currentLevel=PreviewLabs.PlayerPrefs.GetInt (STR_LEVEL+id,1);
		maxLevel=currentLevel;
		price=5000;
	}
	public bool Locked{
		get{ return locked; }
		set{
			locked=value;
			PreviewLabs.PlayerPrefs.SetBool(STR_MAPLOCKED+Id,value);
		}
	}
	public int CurrentLevel{
		get{	return currentLevel;}
		set{ 
			// Only a new highest level is saved. Setting a lower level changes currentLevel but
			// stores nothing, so MaxLevel never drops.
			if(value>maxLevel){PreviewLabs.PlayerPrefs.SetInt(STR_LEVEL+id,value);maxLevel=value;}
			currentLevel=value;
		}
	}
	public int  MaxLevel{
		get{return maxLevel;}
	}
	public int Price{
		get{ return price; }
	}
	public int Id{
		get{
			return id;
		}
	}
}
