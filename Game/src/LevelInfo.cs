/*
 * Awake fills SpwanPlayPos and CamPos from fixed child paths only when they are unassigned.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
  public Transform SpwanPlayPos;
	public Transform CamPos;
	void Awake(){
			if (SpwanPlayPos==null)
			{
		    SpwanPlayPos=transform.FindChild("SpawnPoint");
			}
			if (CamPos==null)
			{
					CamPos=transform.FindChild("LevelFinish/CamPos");
			}
	}
}
