/*
 * Keeps sound settings in a Set object and applies the mute flag to every AudioSource in
 * audioList. A source is affected only if it has been added to that list. Setting SoundMute walks
 * the list at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class SetManager
{
    public static SetManager Instance;

    Set set;

    public List<AudioSource> audioList; 

    public bool SoundMute
    {
        get
        {
            return set.Mute;
        }
        set
        {
            set.Mute = value;
            SetMute(value); 
        }
    }

    public float BGMVolume
    {
        get
        {
            return set.BgmVolume;
        }
        set
        {
            // Setting the volume only stores it. No AudioSource is changed here.
            set.BgmVolume = value;
        }
    }
     

	public SetManager()
	{
		Instance = this;

        set = new Set(); 

        set.isFirst = true;

        audioList = new List<AudioSource>();
	}

    void SetMute(bool b)
    { 
        for (int i = 0; i < audioList.Count; i++)
        {
            // Unity's bool check skips entries whose AudioSource was destroyed, such as after a
            // scene change.
            if (audioList[i])
                audioList[i].mute = b;
        } 

        set.Mute = b; 
    }
}
