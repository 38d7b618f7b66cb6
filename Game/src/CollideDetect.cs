/*
 * Marks whether the marble's collisions count. The marble turns it on when it has spawned and
 * Restart turns it off.
 */
using UnityEngine;

public class CollideDetect : MonoBehaviour
{
    public bool isEnabled;

    public void Restart()
    {
        isEnabled = false;
    }
}
