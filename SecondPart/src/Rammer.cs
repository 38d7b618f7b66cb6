/*
 * Slides the object back and forth along its up axis in a sine wave between 0 and distance from
 * its start. While the offset is not shrinking, the front collider becomes a trigger and the back
 * one stays solid; on the way back the two swap.
 */
using UnityEngine;
[System.Serializable]
public class Rammer : MonoBehaviour
{
	public float speed;
	public float distance;
	public GameObject colliderFront;
	public GameObject colliderBack;
	
	private float lastOffset;
	private float offset;
	private Vector3 originalPos;
	
	public Rammer(){
		speed=5;
		distance=1.0f;
	}
	
	public void Start (){
		originalPos = transform.position;
	} 
	
	public void Update (){
		lastOffset=offset;
		offset = (1+Mathf.Sin(Time.time * speed)) *distance/2 ;		
		transform.position = originalPos+(transform.up*offset);
		if(lastOffset<=offset){
			colliderFront.GetComponent<Collider>().isTrigger = true;
			colliderBack.GetComponent<Collider>().isTrigger = false;
		}
		else{
			colliderFront.GetComponent<Collider>().isTrigger = false;
			colliderBack.GetComponent<Collider>().isTrigger = true;
		}
	}
}
