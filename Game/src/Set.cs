/// <summary>
/// Loads mute (default off) and BGM volume (default 1) in the constructor. Each setter stores its
/// value and flushes at once. isFirst is not persisted.
/// </summary>
public class Set{
	public const string STR_MUTE="Mute";
	public const string STR_BGMVOLUME="STR_BGMVOLUME";
	public bool isFirst;
	float bgmVolume;
	bool mute;
	bool useMirrors;
	public Set(){
		mute=PreviewLabs.PlayerPrefs.GetBool(STR_MUTE,false);
		bgmVolume=PreviewLabs.PlayerPrefs.GetFloat(STR_BGMVOLUME,1.0f);
	}
	public bool Mute{
		get{ 
			return mute;
		}
		set{
			mute=value;
		PreviewLabs.PlayerPrefs.SetBool(STR_MUTE,value);
		PreviewLabs.PlayerPrefs.Flush();
		}
	}
	public float BgmVolume{
		get{
			return bgmVolume;
		}
		set{
			bgmVolume=value;
		PreviewLabs.PlayerPrefs.SetFloat(STR_BGMVOLUME,value);
		PreviewLabs.PlayerPrefs.Flush();
		}
	}
}
