using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the player marble's Rigidbody from device tilt, relative to the camera's horizontal
/// facing. FixedUpdate casts a short ray to detect ground, applies acceleration and damping, sets
/// the rolling sound volume, and applies any power-up picked up since the last step. OnTriggerEnter
/// reacts to the tag and name of what the marble touches: hazards, power-ups, coins, checkpoints,
/// camera zones, the ocean and the finish. Coroutines scale the marble in on spawn and out on
/// finish, hand control back after knockbacks, and undo timed physics changes.
/// </summary>
public class PlayerMarble : MonoBehaviour
{
	public TimeManager timeManager;

	public LevelManager levelManager;

	public GUIManager guiManager;

	public CameraManager cameraManager;

	public CollideDetect collideDetect;

	public GameObject mainCamera;

	public float maxSpeed = 2.5f;

	public float accRate = 8f;

	public float flySpeed = 3f;

	public float jumpDistY = 3f;

	public int jumpDistX = 1;

	public Projector shadowProjector;

	public Transform startLocation;

	public GameObject laserParticle;

	public GameObject mineParticle;

	public LayerMask rayHiLayer;

	/// <summary>
	/// Set by OnTriggerEnter and consumed on the next FixedUpdate; the default none means nothing
	/// is pending.
	/// </summary>
	private PlayerMarble.PowerUpState powerUpState;

	private bool canMove;

	private bool hasCheckpoint;

	private Transform checkpointPos;

	/// <summary>
	/// Horizontal speed from the last physics step, used for the max-speed check, the jump push and
	/// the sound volume.
	/// </summary>
	private float curSpeed;

	private Vector3 camForward = Vector3.zero;

	private Vector3 velocity;

	private Vector3 dir = Vector3.zero;

	private RaycastHit hit;

	private Rigidbody rig;

	private Collider col;

	private Renderer render;

	private AudioSource audioSource;

	private bool canJump = true;

	private bool onGround = true;

	private void Awake()
	{
		this.rig = base.GetComponent<Rigidbody>();
		this.col = base.GetComponent<Collider>();
		this.render = base.GetComponent<Renderer>();
		this.audioSource = base.GetComponent<AudioSource>();
	}

	public void Spawn()
	{
		base.StartCoroutine(this.SpawnEnumerator());
	}

	/// <summary>
	/// Shrinks, hides and freezes the marble before SpawnEnumerator grows it back, so it reappears
	/// scaled in from almost nothing.
	/// </summary>
	public void Respawn()
	{
		this.collideDetect.Restart();
		base.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		this.shadowProjector.fieldOfView = 0.1f;
		this.render.enabled = false;
		this.canMove = false;
		this.rig.useGravity = false;
		this.rig.velocity = Vector3.zero;
		this.powerUpState = PlayerMarble.PowerUpState.none;
		base.StartCoroutine(this.SpawnEnumerator());
	}

	public void Mute()
	{
		this.audioSource.volume = 0f;
	}

	private void FixedUpdate()
	{
		// A short downward ray on rayHiLayer counts as ground unless the hit is tagged Player;
		// when airborne, canJump is cleared as well.
		if (Physics.Raycast(base.transform.position, Vector3.down, out this.hit, 0.078f, this.rayHiLayer) && this.hit.transform.tag != "Player")
		{
			this.onGround = true;
			this.canJump = true;
		}
		else
		{
			this.onGround = false;
			this.canJump = false;
		}
		if (this.canMove)
		{
			// On the ground below maxSpeed the push uses accRate; when airborne or at or above
			// maxSpeed, the smaller flySpeed is used.
			if (this.onGround && this.curSpeed < this.maxSpeed)
			{
				// The 0.8 offset makes a tilt reading of y=-0.8 give no forward push: y=-0.3 gives
				// 0.5*8*deltaTime with the default accRate.
				this.dir.x = (Input.acceleration.y + 0.8f) * this.accRate * Time.deltaTime;
				this.dir.z = Input.acceleration.x * this.accRate * Time.deltaTime;
				// The camera's forward vector has its Y dropped, so camera pitch never pushes the
				// marble up or down.
				this.rig.velocity += Camera.main.transform.right * this.dir.z + new Vector3(Camera.main.transform.forward.x, 0f, Camera.main.transform.forward.z) * this.dir.x;
			}
			else
			{
				this.dir.x = (Input.acceleration.y + 0.8f) * this.flySpeed * Time.deltaTime;
				this.dir.z = Input.acceleration.x * this.flySpeed * Time.deltaTime;
				this.rig.velocity += Camera.main.transform.right * this.dir.z + new Vector3(Camera.main.transform.forward.x, 0f, Camera.main.transform.forward.z) * this.dir.x;
			}
			if (Input.GetButton("Jump") && this.canJump)
			{
				this.Jump();
			}
			if (Input.GetButton("Vertical"))
			{
				// Adds the axis value to accRate on every physics step while the button is held,
				// so the change builds up and stays.
				this.accRate += Input.GetAxis("Vertical");
			}
			if (Mathf.Abs(Input.acceleration.y) < 0.1f && Mathf.Abs(Input.acceleration.x) < 0.1f)
			{
				// With both raw tilt readings near zero, horizontal velocity loses 2% per step
				// while vertical velocity is kept.
				this.rig.velocity = new Vector3(this.rig.velocity.x, 0f, this.rig.velocity.z) * 0.98f + Vector3.up * this.rig.velocity.y;
			}
		}
		this.curSpeed = new Vector3(this.rig.velocity.x, 0f, this.rig.velocity.z).magnitude;
		if (this.onGround)
		{
			// Volume scales with speed and caps at 1: a speed of 2.5 gives 0.5.
			this.audioSource.volume = Mathf.Clamp01(this.curSpeed / 5f);
		}
		else
		{
			this.audioSource.volume = 0f;
		}
		if (this.powerUpState != PlayerMarble.PowerUpState.none)
		{
			this.ActivatePowerUp();
		}
	}

	/// <summary>
	/// Each case resets the state to none first, so a power-up takes effect in one physics step
	/// only.
	/// </summary>
	private void ActivatePowerUp()
	{
		SoundManager.Instance.PlayAudio("PowerUpActivated");
		switch (this.powerUpState)
		{
		case PlayerMarble.PowerUpState.speed:
			this.powerUpState = PlayerMarble.PowerUpState.none;
			// Pushes with 850 units of force along the flat direction from the camera to the
			// marble.
			this.rig.AddForce(Vector3.Normalize(new Vector3(base.transform.position.x - this.mainCamera.transform.position.x, 0f, base.transform.position.z - this.mainCamera.transform.position.z)) * 850f);
			break;
		case PlayerMarble.PowerUpState.jump:
			this.powerUpState = PlayerMarble.PowerUpState.none;
			this.rig.AddForce(Vector3.up * 450f);
			break;
		case PlayerMarble.PowerUpState.antiRecoil:
			this.powerUpState = PlayerMarble.PowerUpState.none;
			// Bounciness stays 0 until Recoil sets it to 0.9 five seconds later.
			this.col.material.bounciness = 0f;
			base.StartCoroutine(this.Recoil());
			break;
		case PlayerMarble.PowerUpState.bouncer:
		{
			this.powerUpState = PlayerMarble.PowerUpState.none;
			// Saves the current drag so NormalBounce can restore it after five seconds.
			float drag = this.rig.drag;
			this.rig.drag = 0.01f;
			this.col.material.bounceCombine = PhysicMaterialCombine.Maximum;
			base.StartCoroutine(this.NormalBounce(drag));
			break;
		}
		}
	}

	/// <summary>
	/// Takes control away for 0.55 seconds; each call starts its own Enable coroutine.
	/// </summary>
	private void Disable()
	{
		this.canMove = false;
		base.StartCoroutine(this.Enable());
	}

	public void Jump()
	{
		if (this.canJump)
		{
			this.canJump = false;
			SoundManager.Instance.PlayAudio("Marble Jump");
			// Sets vertical velocity directly instead of adding to it, so the jump height does not
			// depend on the current fall speed.
			this.rig.velocity = new Vector3(this.rig.velocity.x, this.jumpDistY, this.rig.velocity.z);
			this.camForward = Vector3.Normalize(new Vector3(Camera.main.transform.forward.x, 0f, Camera.main.transform.forward.z));
			// The forward push grows with horizontal speed: at curSpeed 2 and jumpDistX 1 the
			// force is 2.
			this.rig.AddForce(this.camForward * this.curSpeed * this.jumpDistX);
		}
	}

	public void ClearCheckpoint()
	{
		this.hasCheckpoint = false;
	}

	/// <summary>
	/// The tag checks are separate ifs, not else-ifs, and within each tag the object's name picks
	/// the reaction.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Obstacle")
		{
			if (other.transform.name == "Mine")
			{
				SoundManager.Instance.PlayAudio("Mine Explosion");
				// Computed before Disable so the push is opposite the direction of travel at the
				// moment of impact.
				Vector3 pushBack = -this.rig.velocity.normalized * 400f;
				UnityEngine.Object.Instantiate(this.mineParticle, other.transform.position, other.transform.rotation);
				this.Disable();
				this.rig.AddForce(pushBack, ForceMode.Acceleration);
				GamePlay.Instance.DisableObject(other.gameObject, 5f);
			}
			else if (other.transform.name == "LaserBeam")
			{
				SoundManager.Instance.PlayAudio("Laser Explosion");
				this.canMove = false;
				this.cameraManager.DisableOrbit();
				this.rig.velocity = Vector3.zero;
				this.rig.useGravity = false;
				base.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				UnityEngine.Object.Instantiate(this.laserParticle, base.transform.position, base.transform.rotation);
				base.StartCoroutine(this.RestartByObstacle());
			}
			else if (other.transform.name == "FanForce")
			{
				SoundManager.Instance.PlayAudio("Fan");
				this.canMove = false;
				this.rig.AddForce(-other.transform.forward * 300f);
				base.StartCoroutine(this.Enable());
			}
			else if (other.name == "DoorButtonTriggerer")
			{
				// The door sound plays only when the button accepts the press.
				if (other.GetComponent<DoorButton>().Triggered())
				{
					SoundManager.Instance.PlayAudio("Door");
				}
			}
			else if (other.name == "ColliderBack" || other.name == "ColliderFront")
			{
				this.Disable();
				SoundManager.Instance.PlayAudio("Bump");
				this.rig.AddForce(-other.transform.right * 5f, ForceMode.VelocityChange);
				this.rig.AddForce(other.transform.up * 25f, ForceMode.VelocityChange);
			}
		}
		if (other.tag == "PowerUp")
		{
			SoundManager.Instance.PlayAudio("PowerUp");
			if (other.transform.name == "TimeModifier")
			{
				other.gameObject.SetActive(false);
				base.StartCoroutine(this.timeManager.TimeModifier());
			}
			else if (other.transform.name == "ExtraSpeed")
			{
				this.powerUpState = PlayerMarble.PowerUpState.speed;
				GamePlay.Instance.DisableObject(other.gameObject, 10f);
			}
			else if (other.transform.name == "ExtraJump")
			{
				this.powerUpState = PlayerMarble.PowerUpState.jump;
				GamePlay.Instance.DisableObject(other.gameObject, 10f);
			}
			else if (other.transform.name == "AntiRecoil")
			{
				this.powerUpState = PlayerMarble.PowerUpState.antiRecoil;
				GamePlay.Instance.DisableObject(other.gameObject, 10f);
			}
			else if (other.transform.name == "Bouncer")
			{
				this.powerUpState = PlayerMarble.PowerUpState.bouncer;
				GamePlay.Instance.DisableObject(other.gameObject, 10f);
			}
		}
		if (other.tag == "Coin")
		{
			SoundManager.Instance.PlayAudio("Coin");
			other.gameObject.SetActive(false);
		}
		if (other.tag == "Checkpoint")
		{
			this.checkpointPos = other.transform;
			Checkpoint checkpoint = other.GetComponent<Checkpoint>();
			this.cameraManager.SetCheckpoint(checkpoint.newCamX, checkpoint.newCamY);
			if (this.canMove)
			{
				// The checkpoint message is shown only while the player has control.
				base.StartCoroutine(this.guiManager.DrawCheckpoint());
			}
			this.hasCheckpoint = true;
		}
		if (other.tag == "CamCollider")
		{
			SoundManager.Instance.PlayAudio("Marble Falling");
			this.cameraManager.SwitchToLookAt();
		}
		if (other.tag == "OceanCollider")
		{
			base.StartCoroutine(this.RestartByObstacle());
		}
		if (other.tag == "Finish")
		{
			this.cameraManager.Finish();
			this.canMove = false;
			this.rig.useGravity = false;
			this.rig.velocity = Vector3.zero;
			base.StartCoroutine(this.FinishEnumerator());
		}
	}

	/// <summary>
	/// Kinematic while it scales in; ReScale turns physics back on after 1.5 seconds, though
	/// gravity and control are enabled right after the 0.5-second delay.
	/// </summary>
	private IEnumerator SpawnEnumerator()
	{
		this.rig.isKinematic = true;
		yield return new WaitForSeconds(0.5f);
		this.render.enabled = true;
		base.StartCoroutine(this.ReScale(base.transform, new Vector3(0.14f, 0.14f, 0.14f), 1.5f));
		base.StartCoroutine(this.ScaleProjection(this.shadowProjector, 30f, 1.5f));
		this.collideDetect.isEnabled = true;
		this.rig.useGravity = true;
		this.canMove = true;
		yield break;
	}

	private IEnumerator ReScale(Transform thisTransform, Vector3 scale, float time)
	{
		Vector3 startScale = thisTransform.localScale;
		float rate = 1f / time;
		float t = 0f;
		while (t < 1f)
		{
			// t grows by deltaTime/time, so the loop ends after about time seconds; Lerp clamps t
			// above 1, so the last step lands exactly on the target scale.
			t += Time.deltaTime * rate;
			thisTransform.localScale = Vector3.Lerp(startScale, scale, t);
			yield return 1f;
		}
		// Clearing isKinematic here also runs after the finish shrink.
		this.rig.isKinematic = false;
		yield break;
	}

	private IEnumerator ScaleProjection(Projector thisProjection, float scaleTo, float time)
	{
		float startValue = thisProjection.fieldOfView;
		float rate = 1f / time;
		float t = 0f;
		while (t < 1f)
		{
			t += Time.deltaTime * rate;
			thisProjection.fieldOfView = Mathf.Lerp(startValue, scaleTo, t);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private IEnumerator Enable()
	{
		yield return new WaitForSeconds(0.55f);
		this.canMove = true;
		yield break;
	}

	private IEnumerator RestartByObstacle()
	{
		yield return new WaitForSeconds(1f);
		GameMgr.Instance.GameOver(false);
		yield break;
	}

	private IEnumerator Recoil()
	{
		yield return new WaitForSeconds(5f);
		this.col.material.bounciness = 0.9f;
		yield break;
	}

	private IEnumerator NormalBounce(float drag)
	{
		yield return new WaitForSeconds(5f);
		this.col.material.bounceCombine = PhysicMaterialCombine.Average;
		this.rig.drag = drag;
		yield break;
	}

	/// <summary>
	/// Reports the win at once, waits 2.5 seconds, shrinks the marble and its shadow over 1.5
	/// seconds, then hides it 2.5 seconds after that.
	/// </summary>
	private IEnumerator FinishEnumerator()
	{
		GameMgr.Instance.GameOver(true);
		yield return new WaitForSeconds(2.5f);
		base.StartCoroutine(this.ReScale(base.transform, new Vector3(0.01f, 0.01f, 0.01f), 1.5f));
		base.StartCoroutine(this.ScaleProjection(this.shadowProjector, 0.1f, 1.5f));
		yield return new WaitForSeconds(2.5f);
		this.render.enabled = false;
		yield break;
	}

	public enum PowerUpState
	{
		none,
		speed,
		jump,
		antiRecoil,
		bouncer
	}
}
