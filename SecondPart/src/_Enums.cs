/*
 * Shared enums whose explicit numbers fix each member's stored integer value.
 */
using UnityEngine;
[System.Serializable]
public enum PowerUpState
{
	none=0,
	speed=1,
	jump=2,
	antiRecoil=3,
	bouncer=4
};
[System.Serializable]
public enum rotatingDirection{
	x=0,
	y=1,
	z=2
};
