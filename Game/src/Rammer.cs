/*
 * Slides the object back and forth along its own up axis, between its start position and distance
 * units out. While it moves outward the front collider is solid and the back one is a trigger, and
 * moving back swaps them.
 */
using UnityEngine;

public class Rammer : MonoBehaviour
{
	public GameObject colliderFront;

	public GameObject colliderBack;

	public float speed = 5f;

	public float distance = 1f;

	private Vector3 originalPos = Vector3.zero;

	private float lastOffset;

	private float offset;

	private void Start()
	{
		this.originalPos = base.transform.position;
	}

	private void Update()
	{
		this.lastOffset = this.offset;
		// With speed 5 one full cycle takes about 1.26 seconds, since 2π/5 ≈ 1.26, and the offset
		// runs from 0 to distance.
		this.offset = (1f + Mathf.Sin(Time.time * this.speed)) * this.distance / 2f;
		base.transform.position = this.originalPos + base.transform.up * this.offset;
		// A falling offset means the rammer is heading back toward originalPos; on the first frame
		// lastOffset is 0, so the else branch runs.
		if (this.lastOffset > this.offset)
		{
			this.colliderFront.GetComponent<Collider>().isTrigger = false;
			this.colliderBack.GetComponent<Collider>().isTrigger = true;
		}
		else
		{
			this.colliderFront.GetComponent<Collider>().isTrigger = true;
			this.colliderBack.GetComponent<Collider>().isTrigger = false;
		}
	}
}
