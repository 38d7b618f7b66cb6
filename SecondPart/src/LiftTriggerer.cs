/*
 * Parents the player to the lift while the player is inside this trigger so it rides along,
 * restores the previous parent on exit, and tells the LiftManager about contact and its loss.
 */
using UnityEngine;

[System.Serializable]
public class LiftTriggerer : MonoBehaviour {
	
	public LiftManager parent;
	
	private Transform oldParent;
	
	public void OnTriggerEnter (Collider other){
		if(other.tag=="Player"){
			oldParent = other.transform.parent;
			other.transform.parent = parent.transform;
			StartCoroutine(parent.Contact());
		}
	}
	
	public void OnTriggerExit (Collider other){
		if(other.tag=="Player"){
			other.transform.parent = oldParent;
			parent.LostContact();
		}
	}
}
