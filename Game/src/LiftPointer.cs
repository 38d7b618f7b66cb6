/*
 * Holds settings for a lift waypoint and draws a red wire box at its position in the editor when
 * drawGizmos is set.
 */
using UnityEngine;

public class LiftPointer : MonoBehaviour
{
	public enum NewAxisX
	{
		/// <summary>
		/// Values start at 1, so none of these enum members is 0.
		/// </summary>
		x = 1,
		y,
		z
	}

	public enum NewDirX
	{
		positive = 1,
		negative
	}

	public bool changeDir = true;

	public LiftPointer.NewAxisX newAxis = LiftPointer.NewAxisX.x;

	public LiftPointer.NewDirX newDir = LiftPointer.NewDirX.positive;

	public bool stopMove = true;

	public int stopAmmount = 2;

	public bool drawGizmos = true;

	private void OnDrawGizmos()
	{
		if (this.drawGizmos)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube(base.transform.position, new Vector3(0.4f, 0.25f, 0.4f));
		}
	}
}
