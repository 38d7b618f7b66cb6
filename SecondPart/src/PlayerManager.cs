/*
 * Controls a Rigidbody-driven player in a timed level. Spawn and Respawn place it at the start or
 * at the last checkpoint, grow it into view, and run a 3-2-1 countdown through guiManager. When
 * the countdown ends they enable gravity, steering, collision detection and the timer. FixedUpdate
 * turns input into camera-relative velocity each physics step, and OnTriggerEnter reacts to
 * obstacles, pickups, checkpoints and the finish by tag and object name. The canMove flag is
 * shared by several overlapping coroutines, so whichever one sets it last decides whether input
 * steers.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class PlayerManager : MonoBehaviour {
	
	public TimeManager timeManager;
	public LevelManager levelManager;
	public GUIManager guiManager;
	public AudioManager audioManager;
	public CameraManager cameraManager;
	public CollideDetect collideDetect;
	
	/// <summary>
	/// Below maxSpeed on the ground, input adds velocity at accRate. At or above it, or in the air,
	/// flySpeed is used instead, so maxSpeed only switches the rate and never caps speed.
	/// </summary>
	public float maxSpeed = 2.5f;
	public float accRate = 8.0f;
	public float flySpeed = 3.0f;
	/// <summary>
	/// jumpDistY is written straight into vertical velocity by Jump. jumpDistX scales the forward
	/// jump force by the current speed.
	/// </summary>
	public int jumpDistY = 3;
	public int jumpDistX = 1;
	public GameObject mainCamera;
	public Projector shadowProjector;
	public Transform startLocation;
	public GameObject laserParticle;
	public GameObject mineParticle;
	public LayerMask rayHiLayer;
	
	/// <summary>
	/// Holds at most one pending power-up. A new pickup overwrites it, and activation or Respawn
	/// resets it to none.
	/// </summary>
	private PowerUpState powerUpState = PowerUpState.none;
	
	private	Vector3 camForward;
	private Vector3 camRight;
	private Vector3 dir;
	
	private bool canJump = true;
	private bool onGround = true;
	/// <summary>
	/// Stays false until a countdown reaches "Go!", so input is ignored while spawning.
	/// </summary>
	private bool canMove;
	private bool canRespawn = true;
	private bool hasCheckpoint;
	private Transform checkpointPos;
	
	/// <summary>
	/// Horizontal speed from the last physics step. It picks the acceleration rate, sets rolling
	/// volume and scales jump force.
	/// </summary>
	private float curSpeed;
	private Vector3 velocity;
	private RaycastHit hit;
	
	/// <summary>
	/// Timeline: "3" at 2.0 s, player shown and growing at 2.5 s (full size at 4.0 s), "2" at 3.0
	/// s, "1" at 4.0 s, control at "Go!" at 5.0 s, text cleared at 6.0 s.
	/// </summary>
	public IEnumerator Spawn() {
		transform.position = new Vector3(startLocation.position.x, startLocation.position.y + 0.25f, startLocation.position.z);
		yield return new WaitForSeconds(2.0f);
		audioManager.PlayAudio(1);
		guiManager.countdown = "3";
		yield return new WaitForSeconds(0.5f);
		GetComponent<Renderer>().enabled = true;
		StartCoroutine(ReScale(transform, new Vector3(0.14f, 0.14f, 0.14f), 1.5f));
		StartCoroutine(ScaleProjection(shadowProjector, 30, 1.5f));
		yield return new WaitForSeconds(0.5f);
		guiManager.countdown = "2";
		yield return new WaitForSeconds(1);
		guiManager.countdown = "1";
		yield return new WaitForSeconds(1);
		guiManager.countdown = "Go!";
		collideDetect.isEnabled = true;
		GetComponent<Rigidbody>().useGravity = true;
		canMove = true;
		timeManager.StartCounting();
		yield return new WaitForSeconds(1);
		guiManager.countdown = "";
	}

	/// <summary>
	/// Resets to the same hidden, frozen state Spawn expects first, then runs the same countdown
	/// after 1 s instead of 2 s.
	/// </summary>
	public IEnumerator Respawn () {
		collideDetect.Restart();
		transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		shadowProjector.fieldOfView = 0.1f;
		GetComponent<Renderer>().enabled = false;
		canMove = false;
		GetComponent<Rigidbody>().useGravity = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		// The checkpoint position is used without the 0.25 lift added to the start location.
		if (hasCheckpoint)
			transform.position = checkpointPos.position;
		else
			transform.position = new Vector3(startLocation.position.x, startLocation.position.y + 0.25f, startLocation.position.z);
			
		powerUpState = PowerUpState.none;
		yield return new WaitForSeconds(1.0f);
		audioManager.PlayAudio(1);
		guiManager.countdown = "3";
		yield return new WaitForSeconds(0.5f);
		GetComponent<Renderer>().enabled = true;
		StartCoroutine(ReScale(transform, new Vector3(0.14f, 0.14f, 0.14f), 1.5f));
		StartCoroutine(ScaleProjection(shadowProjector, 30, 1.5f));
		yield return new WaitForSeconds(0.5f);
		guiManager.countdown = "2";
		yield return new WaitForSeconds(1);
		guiManager.countdown = "1";
		yield return new WaitForSeconds(1);
		guiManager.countdown = "Go!";
		collideDetect.isEnabled = true;
		GetComponent<Rigidbody>().useGravity = true;
		canMove = true;
		timeManager.StartCounting();
		yield return new WaitForSeconds(1);
		guiManager.countdown = "";
	}

	public void Mute() {
		GetComponent<AudioSource>().volume = 0;
	}
	
	public void FixedUpdate() {
	
		// Ground check: a 0.078-unit ray straight down against rayHiLayer. Hits on objects tagged
		// Player don't count, so the player's own collider can't make it grounded.
		if (Physics.Raycast(transform.position, -Vector3.up, out hit, 0.078f, rayHiLayer) && hit.transform.tag != "Player") {
			onGround = true;
			canJump = true;
		}
		else {
			onGround = false;
			canJump = false;
		}
		
		if (canMove) {
			if (onGround && curSpeed < maxSpeed) {
				// Vertical input fills dir.x and horizontal fills dir.z. With full input, an 8.0
				// rate and a 0.02 s step, that adds 0.16 per step.
				dir.x = Input.GetAxis("Vertical") * accRate * Time.deltaTime;
				dir.z = Input.GetAxis("Horizontal") * accRate * Time.deltaTime;
				// Camera forward is flattened to y = 0 so looking downward doesn't push into the
				// ground.
				GetComponent<Rigidbody>().velocity += Camera.main.transform.right * dir.z + new Vector3(Camera.main.transform.forward.x, 0, Camera.main.transform.forward.z) * dir.x; 
			}
			else {
				dir.x = Input.GetAxis("Vertical") * flySpeed * Time.deltaTime;
				dir.z = Input.GetAxis("Horizontal") * flySpeed * Time.deltaTime;
				GetComponent<Rigidbody>().velocity += Camera.main.transform.right * dir.z + new Vector3(Camera.main.transform.forward.x, 0, Camera.main.transform.forward.z) * dir.x; 
			}
			
			if (Input.GetButton("Jump") && canJump) Jump();
			// With both axes under 0.1, horizontal velocity decays by 2% per step (2.0 becomes
			// 1.96), while vertical velocity is kept.
			if (!(Mathf.Abs(Input.GetAxis("Vertical")) >= 0.1f) && !(Mathf.Abs(Input.GetAxis("Horizontal")) >= 0.1f)) 
				GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, GetComponent<Rigidbody>().velocity.z) * 0.98f + Vector3.up * GetComponent<Rigidbody>().velocity.y;
		}
		
		curSpeed = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, GetComponent<Rigidbody>().velocity.z).magnitude;
		
		// For example, speed 2.5 gives volume 0.5, and speed 5 or more gives 1. In the air it is
		// silent.
		if (onGround)
			GetComponent<AudioSource>().volume = Mathf.Clamp01(curSpeed / 5.0f);
		else
			GetComponent<AudioSource>().volume = 0;

		// ActivatePowerUp clears powerUpState before its first yield, so holding Activate starts
		// it only once per pickup.
		if (Input.GetAxis("Activate") != 0 && powerUpState != PowerUpState.none) {
			StartCoroutine(ActivatePowerUp());
		}
	}
	
	/// <summary>
	/// Every case clears the pending power-up and its GUI label first. The speed case pushes 850
	/// along the horizontal direction from the camera to the player.
	/// </summary>
	public IEnumerator ActivatePowerUp() {
		audioManager.PlayAudio(12);
		switch (powerUpState) {
		case PowerUpState.speed:
			powerUpState = PowerUpState.none;
			guiManager.powerUp = "";
			Vector3 directionVector = transform.position - mainCamera.transform.position;
			directionVector.y = 0;
			GetComponent<Rigidbody>().AddForce(Vector3.Normalize(directionVector) * 850);
			break;
		case PowerUpState.jump:
			powerUpState = PowerUpState.none;
			guiManager.powerUp = "";
			GetComponent<Rigidbody>().AddForce(Vector3.up * 450);
			break;
		case PowerUpState.antiRecoil:
			powerUpState = PowerUpState.none;
			guiManager.powerUp = "";
			// After 5 s bounciness is set to 0.9, not back to its earlier value.
			gameObject.GetComponent<Collider>().material.bounciness = 0;
			yield return new WaitForSeconds(5);
			gameObject.GetComponent<Collider>().material.bounciness = 0.9f;
			break;
		case PowerUpState.bouncer:
			powerUpState = PowerUpState.none;
			guiManager.powerUp = "";
			// Drag is saved and restored after 5 s. Maximum combine makes contacts use the higher
			// of the two bounciness values.
			float tempDrag = GetComponent<Rigidbody>().drag;
			GetComponent<Rigidbody>().drag = 0.01f;
			gameObject.GetComponent<Collider>().material.bounceCombine = PhysicMaterialCombine.Maximum;
			yield return new WaitForSeconds(5);
			gameObject.GetComponent<Collider>().material.bounceCombine = PhysicMaterialCombine.Average;
			GetComponent<Rigidbody>().drag = tempDrag;
			break;
		}
	}
	
	/// <summary>
	/// Turns steering off for 0.55 s, then sets canMove true whatever it was before.
	/// </summary>
	public IEnumerator Disable() {
		canMove = false;
		yield return new WaitForSeconds(0.55f);
		canMove = true;
	}
	
	public void Jump() {
		canJump = false;
		audioManager.PlayAudio(9);
		// Horizontal velocity is kept and vertical velocity replaced, so a jump height doesn't
		// depend on falling speed.
		Vector3 jumpVelocity = GetComponent<Rigidbody>().velocity;
		jumpVelocity.y = jumpDistY;
		GetComponent<Rigidbody>().velocity = jumpVelocity;
		camForward = Vector3.Normalize(new Vector3(Camera.main.transform.forward.x, 0, Camera.main.transform.forward.z));
		// For example, curSpeed 2 with jumpDistX 1 adds a force of 2 along flattened camera
		// forward.
		GetComponent<Rigidbody>().AddForce(camForward * curSpeed * jumpDistX);
	}
	
	public IEnumerator ReScale(Transform thisTransform, Vector3 scale, float time) {
		Vector3 startScale = thisTransform.localScale;

		// t rises by deltaTime/time per frame, so time 1.5 takes about 1.5 s. Lerp clamps t, so
		// the last frame lands exactly on the target.
		float rate = 1.0f / time;
		float t = 0;
		while (t < 1.0f) {
			t += Time.deltaTime * rate;
			thisTransform.localScale = Vector3.Lerp(startScale, scale, t);
			yield return null;
		}
	}
	
	public void ClearCheckpoint() {
		hasCheckpoint = false;
	}
	
	/// <summary>
	/// Same interpolation as ReScale, applied to the projector's field of view.
	/// </summary>
	public IEnumerator ScaleProjection(Projector thisProjection, float scaleTo, float time) {
		float startValue = thisProjection.fieldOfView;
		
		float rate = 1.0f / time;
		float t = 0;
		while (t < 1.0f) {
			t += Time.deltaTime * rate;
			thisProjection.fieldOfView = Mathf.Lerp(startValue, scaleTo, t);
			yield return null;
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine, so the waits below delay only this reaction. Each tag is
	/// tested in its own if, and within a tag the object name picks the effect.
	/// </summary>
	public IEnumerator OnTriggerEnter(Collider other) {
		if (other.tag == "Obstacle") {
			if (other.transform.name == "Mine") {
				audioManager.PlayAudio(10);
				// Pushes opposite the current velocity with magnitude 400 as acceleration, and
				// hides the mine for 5 via levelManager.
				Vector3 forceVec = -GetComponent<Rigidbody>().velocity.normalized * 400;
				Instantiate(mineParticle, other.transform.position, other.transform.rotation);
				StartCoroutine(Disable());
				GetComponent<Rigidbody>().AddForce(forceVec, ForceMode.Acceleration);	// Probably overkill.
				StartCoroutine(levelManager.DisableObject(other.gameObject, 5));
			}	
			else if (other.transform.name == "LaserBeam") {
				audioManager.PlayAudio(6);
				// Freezes, shrinks and hides the player behind particles, then restarts the level
				// after 2 s.
				canMove = false;
				cameraManager.DisableOrbit();
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().useGravity = false;
				transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
				Instantiate(laserParticle, transform.position, transform.rotation);
				yield return new WaitForSeconds(2);
				StartCoroutine(levelManager.Restart());
			}
			else if (other.transform.name == "FanForce") {
				audioManager.PlayAudio(5);
				canMove = false;
				// Pushes against the trigger's forward axis with steering off for 0.5 s.
				GetComponent<Rigidbody>().AddForce(-other.transform.forward * 300, ForceMode.Force);
				yield return new WaitForSeconds(0.5f);
				canMove = true;
			}
			else if (other.name == "DoorButtonTriggerer") {
				if (other.GetComponent<DoorButton>().Triggered())
					audioManager.PlayAudio(4);
			}
			else if (other.name == "ColliderBack" || other.name == "ColliderFront") {
				StartCoroutine(Disable());
				audioManager.PlayAudio(2);
				// An instant velocity change of 5 against the trigger's right axis and 25 along
				// its up axis.
				GetComponent<Rigidbody>().AddForce(-other.transform.right * 5, ForceMode.VelocityChange);
				GetComponent<Rigidbody>().AddForce(other.transform.up * 25, ForceMode.VelocityChange);
			}
		}
		
		if (other.tag == "PowerUp") {
			audioManager.PlayAudio(11);
			// TimeModifier takes effect at once. The other pickups are only stored for later
			// activation and hidden for 10.
			if (other.transform.name == "TimeModifier") {
				other.gameObject.SetActive(false);
				StartCoroutine(timeManager.TimeModifier());
			}
			else if (other.transform.name == "ExtraSpeed") {	
				powerUpState = PowerUpState.speed;
				StartCoroutine(levelManager.DisableObject(other.gameObject, 10));
				guiManager.powerUp = "Speed";
			} 
			else if (other.transform.name == "ExtraJump") {
				powerUpState = PowerUpState.jump;
				StartCoroutine(levelManager.DisableObject(other.gameObject, 10));
				guiManager.powerUp = "Jump";
			}
			else if (other.transform.name == "AntiRecoil") {
				powerUpState = PowerUpState.antiRecoil;
				StartCoroutine(levelManager.DisableObject(other.gameObject, 10));
				guiManager.powerUp = "Recoil";
			}
			else if (other.transform.name == "Bouncer") {
				powerUpState = PowerUpState.bouncer;
				StartCoroutine(levelManager.DisableObject(other.gameObject, 10));
				guiManager.powerUp = "Bounce";
			}
		}	
		
		if (other.tag == "Coin") {
			levelManager.CoinCollected();
			audioManager.PlayAudio(3);
			other.gameObject.SetActive(false);
		}
		
		if (other.tag == "Checkpoint") {
			checkpointPos = other.transform;
			Checkpoint checkpoint = other.GetComponent<Checkpoint>();
			cameraManager.SetCheckpoint(checkpoint.newCamX, checkpoint.newCamY);
			// The checkpoint notice is skipped while canMove is false, for example during a
			// countdown.
			if (canMove)
				StartCoroutine(guiManager.DrawCheckpoint());
			hasCheckpoint = true;
		}
		
		if (other.tag == "CamCollider") {
			audioManager.PlayAudio(8);
			cameraManager.SwitchToLookAt();
		}
		
		if (other.tag == "OceanCollider") {
			// Falling into the ocean restarts the level after 1 s.
			yield return new WaitForSeconds(1);
			StartCoroutine(levelManager.Restart());
		}
		
		
		// Finish
		if (other.tag == "Finish" && levelManager.CanFinish()) {
			// Stops the timer and motion, waits 2.5 s, shrinks the player and shadow over 1.5 s,
			// hides it, then reports completion.
			timeManager.PauseCounting();
			cameraManager.Finish();
			guiManager.InFinish();
			canMove = false;
			GetComponent<Rigidbody>().useGravity = false;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			yield return new WaitForSeconds(2.5f);
			StartCoroutine(ReScale(transform, new Vector3(0.01f, 0.01f, 0.01f), 1.5f));
			StartCoroutine(ScaleProjection(shadowProjector, 0.1f, 1.5f));
			yield return new WaitForSeconds(1.5f);
			GetComponent<Renderer>().enabled = false;
			levelManager.Finished();
		}
	}
}
