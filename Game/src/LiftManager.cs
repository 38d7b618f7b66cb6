/*
 * Moves a lift by a fixed step every physics tick along one of its own axes, the step built by
 * CalculateDirection from axis, sign, speed and tick. With startOnContact set, Contact marks the
 * marble aboard and a second later the step is rebuilt, which starts the lift only if the marble
 * is still aboard. Pointer triggers stop the lift, may turn it onto a LiftPointer's axis and sign,
 * and then pause or go on. Reset restores the position and settings that Start records.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LiftManager : MonoBehaviour
{
	public enum StartAxis
	{
		x,
		y,
		z
	}

	public enum StartDirection
	{
		positive,
		negative
	}

	public LiftManager.StartAxis startingAxis;

	public LiftManager.StartDirection startingDirection;

	public bool startOnContact = true;

	public bool lockOnStop = true;

	public float speed = 1.5f;

	private bool canMove;

	private bool hasMarble;

	private Vector3 startPosition;

	public Vector3 dir;

	/// <summary>
	/// Copies of the inspector settings taken in Start; pointers change the live ones, and Reset
	/// copies these back.
	/// </summary>
	private LiftManager.StartAxis originalAxis;

	private LiftManager.StartDirection originalDir;

	private bool originalStart;

	public void Start()
	{
		this.startPosition = base.transform.position;
		this.originalAxis = this.startingAxis;
		this.originalDir = this.startingDirection;
		this.originalStart = this.startOnContact;
		// Reset ends in CalculateDirection, so a lift with startOnContact off starts moving at
		// once.
		this.Reset();
	}

	private void FixedUpdate()
	{
		if (this.canMove)
		{
			// Translate works in the lift's local space by default, so a rotated lift travels
			// along its own axes.
			base.transform.Translate(this.dir);
		}
	}

	private void CalculateDirection()
	{
		switch (this.startingAxis)
		{
		case LiftManager.StartAxis.x:
			this.dir.x = 1f;
			this.dir.y = 0f;
			this.dir.z = 0f;
			break;
		case LiftManager.StartAxis.y:
			this.dir.x = 0f;
			this.dir.y = 1f;
			this.dir.z = 0f;
			break;
		case LiftManager.StartAxis.z:
			this.dir.x = 0f;
			this.dir.y = 0f;
			this.dir.z = 1f;
			break;
		}
		if (this.startingDirection == LiftManager.StartDirection.negative)
		{
			this.dir *= -1f;
		}
		// Each call sets every component first, so the scaling never compounds; speed 1.5 with a
		// 0.02 s tick gives a step of 0.03 units, or 1.5 units a second.
		this.dir *= Time.fixedDeltaTime;
		this.dir *= this.speed;
		if (!this.startOnContact || (this.startOnContact && this.hasMarble))
		{
			this.canMove = true;
		}
		else
		{
			this.canMove = false;
		}
	}

	public void Contact()
	{
		if (this.startOnContact && !this.canMove)
		{
			this.hasMarble = true;
			base.StartCoroutine(this.EnableMove());
		}
	}

	public void LostContact()
	{
		this.hasMarble = false;
	}

	public void Reset()
	{
		this.canMove = false;
		this.hasMarble = false;
		base.transform.position = this.startPosition;
		this.startingAxis = this.originalAxis;
		this.startingDirection = this.originalDir;
		this.startOnContact = this.originalStart;
		this.CalculateDirection();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Pointer")
		{
			base.StartCoroutine(this.PointerContact(other));
		}
	}

	private IEnumerator EnableMove()
	{
		yield return new WaitForSeconds(1f);
		this.CalculateDirection();
		yield break;
	}

	private IEnumerator PointerContact(Collider other)
	{
		LiftPointer pointer = other.GetComponent<LiftPointer>();
		// The lift halts at the pointer before any new axis or wait is applied.
		this.canMove = false;
		if (pointer.changeDir)
		{
			switch (pointer.newAxis)
			{
			case LiftPointer.NewAxisX.x:
				this.startingAxis = LiftManager.StartAxis.x;
				break;
			case LiftPointer.NewAxisX.y:
				this.startingAxis = LiftManager.StartAxis.y;
				break;
			case LiftPointer.NewAxisX.z:
				this.startingAxis = LiftManager.StartAxis.z;
				break;
			}
			switch (pointer.newDir)
			{
			case LiftPointer.NewDirX.positive:
				this.startingDirection = LiftManager.StartDirection.positive;
				break;
			case LiftPointer.NewDirX.negative:
				this.startingDirection = LiftManager.StartDirection.negative;
				break;
			}
		}
		if (pointer.stopMove && pointer.stopAmmount != 0)
		{
			yield return new WaitForSeconds(pointer.stopAmmount);
		}
		else if (pointer.stopMove && pointer.stopAmmount == 0)
		{
			if (this.lockOnStop)
			{
				this.startOnContact = false;
			}
			yield return false;
		}
		this.CalculateDirection();
		yield break;
	}
}
