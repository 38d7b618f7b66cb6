/*
 * Keeps the camera behind and above its sibling Marble, looking at it. A drag on the touch area
 * turns it around the marble. A checkpoint sets its orbit angles; DisableOrbit stops it moving;
 * SwitchToLookAt stops following but keeps looking at the marble; Finish moves it to finishPos and
 * holds it there.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public TouchWJ touch;

    public Transform finishPos;

    public float distance = 1.2f;

    /// <summary>
    /// Degrees of turn for each pixel of drag.
    /// </summary>
    public float turnSpeed = 0.3f;

    Transform marble;

    float angleX;

    float angleY = 25f;

    bool canOrbit = true;

    bool follow = true;

    bool finished;

    void Awake()
    {
        marble = transform.parent.Find("Marble");
        // The orbit starts behind the marble, facing the way the player prefab faces.
        Vector3 forward = transform.parent.forward;
        angleX = Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg;
    }

    void LateUpdate()
    {
        if (finished)
        {
            transform.position = finishPos.position;
        }
        else if (!canOrbit)
        {
            return;
        }
        else if (follow)
        {
            if (touch != null)
                angleX += touch.inputX * turnSpeed;
            transform.position = marble.position + Quaternion.Euler(angleY, angleX, 0f) * new Vector3(0f, 0f, -distance);
        }
        transform.LookAt(marble.position);
    }

    public void DisableOrbit()
    {
        canOrbit = false;
    }

    public void SetCheckpoint(float x, float y)
    {
        angleX = x;
        angleY = y;
    }

    public void SwitchToLookAt()
    {
        follow = false;
    }

    public void Finish()
    {
        finished = true;
    }
}
