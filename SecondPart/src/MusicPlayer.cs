/*
 * Survives scene loads; Initialize plays the attached AudioSource at half volume, and Destroy
 * removes the whole game object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MusicPlayer : MonoBehaviour
{

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void Initialize()
	{
		GetComponent<AudioSource>().volume = 0.5f;
		GetComponent<AudioSource>().Play();
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}

	public void Main()
	{
	}
}
