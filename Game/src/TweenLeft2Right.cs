/*
 * Declares a component whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class TweenLeft2Right : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
