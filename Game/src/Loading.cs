/*
 * Spins ShanXing on z by speed degrees per frame.
 */
using UnityEngine;

public class Loading : MonoBehaviour {
	public Transform ShanXing;
	public float speed;
	void Update(){
			ShanXing.Rotate(0, 0, speed); 

	}

}
