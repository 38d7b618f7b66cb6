/*
 * Toggles a pair of sliding doors open or shut each time Triggered is called, playing the matching
 * animations and swapping the button's texture. A two-second cooldown from the Wait coroutine
 * makes further presses return false during that time. Restart closes open doors without starting
 * the cooldown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DoorButton : MonoBehaviour
{

	public GameObject doorLeft;
	public GameObject doorRight;
	public Texture2D openTexture;
	public Texture2D closeTexture;
	public GameObject parent;
	
	private bool isClosed=true;
	private bool canAnimate=true;

	public bool Triggered (){
		if(!canAnimate)return false;
		canAnimate=false;
		if(isClosed){
			doorLeft.GetComponent<Animation>().Play("doorLeftOpen");
			doorRight.GetComponent<Animation>().Play("doorRightOpen");
			parent.GetComponent<Renderer>().material.mainTexture=openTexture;
			isClosed=false;
		}
		else{
			doorLeft.GetComponent<Animation>().Play("doorLeftClose");
			doorRight.GetComponent<Animation>().Play("doorRightClose");
			parent.GetComponent<Renderer>().material.mainTexture=closeTexture;
			isClosed=true;
		}
		StartCoroutine(Wait());
		return true;
	}
	
	public IEnumerator Wait (){
		yield return new WaitForSeconds(2.0f);
		canAnimate=true;
	}
	
	public void Restart (){
		if(!isClosed){
			
			doorLeft.GetComponent<Animation>().Play("doorLeftClose");
			doorRight.GetComponent<Animation>().Play("doorRightClose");
			parent.GetComponent<Renderer>().material.mainTexture=closeTexture;
			isClosed=true;
		}
	}

}
