/*
 * A checkpoint's camera angles: the marble hands them to the camera when it passes.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public float newCamX;

    public float newCamY;
}
