using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake publishes the scene's instance. DisableObject hides a GameObject and re-activates it after
/// duration seconds.
/// </summary>
public class GamePlay : MonoBehaviour {
	public static GamePlay Instance;
	public Transform[] SpawnPoint;
	
	void Awake(){
		
		Instance = this;
	}
	public void DisableObject (GameObject target, float duration)
	{
		
		target.gameObject.SetActive (false);
		// The coroutine runs on this component, so it keeps going while target is hidden.
		StartCoroutine (EnableObject (target, duration));
		
		
	}
	IEnumerator EnableObject (GameObject target, float waitTime)
	{
		
		yield return new WaitForSeconds (waitTime);
		target.gameObject.SetActive (true);
		
	}
}
