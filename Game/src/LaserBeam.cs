/*
 * Moves the object up and down along world Y from its starting position at a rate set by speed.
 */
using UnityEngine;

public class LaserBeam : MonoBehaviour
{
	public float height = 3.2f;

	public float speed = 2f;

	private Vector3 originalPosition = Vector3.zero;

	private void Start()
	{
		this.originalPosition = base.transform.position;
		base.GetComponent<LineRenderer>().SetPosition(1, Vector3.forward);
	}

	private void Update()
	{
		// Sin runs from -1 to 1, so the offset runs from 0 to height: with height 3.2 the beam
		// moves between its start and 3.2 units above it.
		float yOffset = (1f + Mathf.Sin(Time.time * this.speed)) * this.height / 2f;
		base.transform.position = this.originalPosition + new Vector3(0f, yOffset, 0f);
	}
}
