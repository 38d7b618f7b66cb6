/*
 * Moves a lift by a fixed step every physics tick along a single axis, using the step vector that
 * CalculateDirection builds from axis, sign, speed and physics tick. With startOnContact set, it
 * waits for LiftTriggerer to report the player and starts a second later. Marker triggers stop the
 * lift, may turn it onto a new axis or sign, and then either pause for a set time or halt it.
 * Reset restores the starting position and settings.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public enum StartDirection{positive =0,negative=1};
[System.Serializable]
public enum StartAxis{x=0,y=1,z=2};

[System.Serializable]
public class LiftManager : MonoBehaviour {
	
	public StartAxis startingAxis = StartAxis.x;
	public StartDirection startingDirection = StartDirection.positive;
	public float speed = 1.5f;
	public bool startOnContact = true;
	public bool lockOnStop = true;
	
	private bool canMove;
	private bool hasMarble;
	
	private Vector3 startPosition;
	
	private Vector3 dir;
	
	private StartAxis originalAxis;
	private StartDirection originalDir;
	private bool originalStart;
	
	public void Start () {
		startPosition=transform.position;
		originalAxis=startingAxis;
		originalDir=startingDirection;
		originalStart=startOnContact;
	}
	
	public void FixedUpdate () {
		if(canMove)
		transform.Translate(dir);
	}
	
	public void CalculateDirection (){
	
		switch(startingAxis){
		case StartAxis.x:
			dir.x=1;
			dir.y=0;
			dir.z=0;
			break;
		case StartAxis.y:
			dir.x=0;
			dir.y=1;
			dir.z=0;
			break;
		case StartAxis.z:
			dir.x=0;
			dir.y=0;
			dir.z=1;
			break;
		}
		
		if(startingDirection==StartDirection.negative)
			dir*=-1;
		
		// The step is scaled by the physics tick, so the lift moves speed units a second; for
		// example, speed 1.5 with a 0.02 s tick gives 0.03 units per FixedUpdate.
		dir *= Time.fixedDeltaTime;
		dir *= speed;
		
		if(startOnContact==false||(startOnContact==true&&hasMarble==true))
		canMove=true;
		else
		canMove=false;
		
	}
	
	public IEnumerator Contact (){
		
		// Only an idle lift that is waiting for contact gets started. If the player leaves within
		// the one-second delay, hasMarble is false again and CalculateDirection keeps the lift
		// stopped.
		if(startOnContact==true&&canMove==false){
		hasMarble=true;
		yield return new WaitForSeconds(1.0f);
		CalculateDirection();
		}
		
	}
	
	public void LostContact (){
		hasMarble = false;
	}
	
	public void Reset (){
		canMove=false;
		transform.position=startPosition;
		startingAxis=originalAxis;
		startingDirection=originalDir;
		startOnContact=originalStart;
		CalculateDirection();
	}
	
	public IEnumerator OnTriggerEnter (Collider other){
		if(other.tag=="Pointer"){
			LiftPointer pointer = other.GetComponent<LiftPointer>();
			
			canMove=false;
			
			if(pointer.changeDir==true){
			switch(pointer.newAxis){
			case NewAxisX.x:
				startingAxis=StartAxis.x;
				break;
			case NewAxisX.y:
				startingAxis=StartAxis.y;
				break;
			case NewAxisX.z:
				startingAxis=StartAxis.z;
				break;
			}
			
			switch(pointer.newDir){
			case NewDirX.positive:
				startingDirection=StartDirection.positive;
				break;
			case NewDirX.negative:
				startingDirection=StartDirection.negative;
				break;
			}
			}
			
			if(pointer.stopMove==true&&pointer.stopAmmount!=0)
				yield return new WaitForSeconds(pointer.stopAmmount);
			else if(pointer.stopMove==true&&pointer.stopAmmount==0){
				if(lockOnStop)
					startOnContact=false;
				yield break;
			}
			
			CalculateDirection();
		}
	}
}
