using UnityEngine;

public class LiftTriggerer : MonoBehaviour
{
	public LiftManager parent;

	private GameObject oldParent;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.oldParent = other.transform.parent.gameObject;
			other.transform.parent = this.parent.transform;
			this.parent.Contact();
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player")
		{
			other.transform.parent = this.oldParent.transform;
			this.parent.LostContact();
		}
	}
}
