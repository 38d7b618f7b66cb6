/*
 * Moves the object up and down from its start position in a sine wave between 0 and height, and
 * sets the line's far end one unit forward.
 */
using UnityEngine;
[System.Serializable]
public class LaserBeam : MonoBehaviour
{
	public float height = 3.2f;
	public float speed = 2.0f;
	private Vector3 originalPosition;
	
	public void Start (){
		originalPosition = transform.position;
		LineRenderer lr = (LineRenderer)GetComponent(typeof(LineRenderer));
		lr.SetPosition(1, Vector3.forward);
	}
	
	public void Update (){
		float y_offset = (1 + Mathf.Sin(Time.time * speed)) * height/2;
		transform.position = originalPosition + new Vector3(0,y_offset,0);
	}
}
