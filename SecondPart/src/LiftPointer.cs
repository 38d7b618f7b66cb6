/*
 * Marks a point that stops a passing lift and can give it a new axis and sign. stopAmmount is the
 * pause in seconds, and 0 halts the lift. When enabled, the editor draws a red wire box at the
 * point.
 */
using UnityEngine;

[System.Serializable]
public enum NewDirX{positive =1,negative=2};

[System.Serializable]
public enum NewAxisX{x=1,y=2,z=3};

[System.Serializable]
public class LiftPointer : MonoBehaviour {
	
	public bool changeDir = true;
	
	public NewAxisX newAxis = NewAxisX.x;
	
	public NewDirX newDir = NewDirX.positive;
	
	public bool stopMove = true;
	
	public int stopAmmount =2;
	
	public bool drawGizmos = true;

	public void OnDrawGizmos (){
		if(drawGizmos==true){
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position, new Vector3(.4F,.25F,.4F));
		}
	}
}
