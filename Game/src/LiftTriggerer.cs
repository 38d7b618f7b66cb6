/*
 * While a Player-tagged collider is inside this trigger, it is parented to the lift so it rides
 * along, and exit restores its old parent; both events go to the LiftManager.
 */
using UnityEngine;

public class LiftTriggerer : MonoBehaviour
{
	public LiftManager parent;

	private Transform oldParent;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.oldParent = other.transform.parent;
			other.transform.parent = this.parent.transform;
			this.parent.Contact();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			other.transform.parent = this.oldParent;
			this.parent.LostContact();
		}
	}
}
