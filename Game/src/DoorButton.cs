/*
 * Opens or closes a pair of doors each time a button is triggered, swapping the button's texture
 * to match. Triggered toggles the state, plays the left and right door animations, then blocks
 * further toggles for two seconds through the Wait coroutine. The caller can use its return value
 * to tell whether the press took effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorButton : MonoBehaviour
{
	public GameObject doorLeft;

	public GameObject doorRight;

	public Texture2D openTexture;

	public Texture2D closeTexture;

	public GameObject parent;

	private bool isClosed = true;

	/// <summary>
	/// Cleared by Triggered and set again by Wait, so presses during the two-second animation
	/// window are ignored.
	/// </summary>
	private bool canAnimate = true;

	private void Start()
	{
		this.Restart();
	}

	/// <summary>
	/// Returns false without changing anything while locked; otherwise toggles and returns true.
	/// </summary>
	public bool Triggered()
	{
		if (!this.canAnimate)
		{
			return false;
		}
		this.canAnimate = false;
		if (this.isClosed)
		{
			this.doorLeft.GetComponent<Animation>().Play("doorLeftOpen");
			this.doorRight.GetComponent<Animation>().Play("doorRightOpen");
			this.parent.GetComponent<Renderer>().material.mainTexture = this.openTexture;
			this.isClosed = false;
		}
		else
		{
			this.doorLeft.GetComponent<Animation>().Play("doorLeftClose");
			this.doorRight.GetComponent<Animation>().Play("doorRightClose");
			this.parent.GetComponent<Renderer>().material.mainTexture = this.closeTexture;
			this.isClosed = true;
		}
		base.StartCoroutine(this.Wait());
		return true;
	}

	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(2f);
		this.canAnimate = true;
		yield break;
	}

	/// <summary>
	/// Closes the doors only if they are open, and leaves canAnimate untouched, so a pending lock
	/// still runs its course.
	/// </summary>
	public void Restart()
	{
		if (!this.isClosed)
		{
			this.doorLeft.GetComponent<Animation>().Play("doorLeftClose");
			this.doorRight.GetComponent<Animation>().Play("doorRightClose");
			this.parent.GetComponent<Renderer>().material.mainTexture = this.closeTexture;
			this.isClosed = true;
		}
	}
}
