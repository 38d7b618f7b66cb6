/*
 * Awake stores this component as Instance, and each later Awake overwrites it.
 */
using UnityEngine;

public class SingleMono<T> : MonoBehaviour where T:MonoBehaviour {
	public static T Instance{get;private set;}
	protected virtual void Awake ()
	{
		Instance = (this as T);
	}
}
