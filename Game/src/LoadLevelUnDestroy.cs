/*
 * The first instance survives scene loads, and every later copy destroys itself in Awake.
 */
using UnityEngine;

/** 跳转场景不销毁 */
public class LoadLevelUnDestroy : MonoBehaviour {

	public static GameObject Instance;
	void Awake (){        

		if (Instance == null) {
			
			Instance = gameObject;
			DontDestroyOnLoad(transform.gameObject);
			
		} 
		else {
			Destroy (transform.gameObject);
		}
	}
}
