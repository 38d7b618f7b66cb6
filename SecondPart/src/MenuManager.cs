/*
 * Draws a three-stage IMGUI menu: a title screen with a play button, then five level buttons that
 * each load scenes 1 to 5, then a loading label. The three bool flags keep the current stage
 * between OnGUI calls. All layout uses fixed 800x600 coordinates that are scaled to the real
 * screen every frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MenuManager : MonoBehaviour
{

	public float originalWidth = 800f;

	public float originalHeight = 600f;

	public Texture2D background;

	public GUIStyle title;

	public GUIStyle play;

	public GUIStyle level;

	public GUIStyle levelText;

	public GUIStyle loadingText;

	private bool showTitle = true;

	private bool showLevel;

	private bool showLoading;

	private Vector3 scale;

	public void OnGUI()
	{
		// On a 1600x900 screen, scale becomes x=2 and y=1.5, so the 800x600 layout fills the
		// screen and is stretched when the aspect ratio differs.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1f;
		// The matrix is saved here and restored at the end so that GUI drawn elsewhere is not
		// scaled.
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture(new Rect(0f, 0f, 800f, 600f), background);
		if (showTitle)
		{
			this.DrawOutline(new Rect(60f, 75f, 675f, 100f), "Advanced Marble Rolling Kit", title, Color.black, Color.yellow);
			if (GUI.Button(new Rect(250f, 250f, 298f, 98f), string.Empty, play))
			{
				showTitle = false;
				showLevel = true;
			}
		}
		if (showLevel)
		{
			if (GUI.Button(new Rect(285f, 75f, 224f, 74f), string.Empty, level))
			{
				showLevel = false;
				showLoading = true;
				// The number is a scene build index, and each of the five buttons uses its own
				// index.
				Application.LoadLevel(1);
			}
			this.DrawOutline(new Rect(295f, 100f, 190f, 25f), "Level 1", levelText, Color.black, Color.red);
			if (GUI.Button(new Rect(285f, 155f, 224f, 74f), string.Empty, level))
			{
				showLevel = false;
				showLoading = true;
				Application.LoadLevel(2);
			}
			this.DrawOutline(new Rect(295f, 180f, 190f, 25f), "Level 2", levelText, Color.black, Color.red);
			if (GUI.Button(new Rect(285f, 235f, 224f, 74f), string.Empty, level))
			{
				showLevel = false;
				showLoading = true;
				Application.LoadLevel(3);
			}
			this.DrawOutline(new Rect(295f, 260f, 190f, 25f), "Level 3", levelText, Color.black, Color.red);
			if (GUI.Button(new Rect(285f, 315f, 224f, 74f), string.Empty, level))
			{
				showLevel = false;
				showLoading = true;
				Application.LoadLevel(4);
			}
			this.DrawOutline(new Rect(295f, 340f, 190f, 25f), "Level 4", levelText, Color.black, Color.red);
			if (GUI.Button(new Rect(285f, 395f, 224f, 74f), string.Empty, level))
			{
				showLevel = false;
				showLoading = true;
				Application.LoadLevel(5);
			}
			this.DrawOutline(new Rect(295f, 420f, 190f, 25f), "Level 5", levelText, Color.black, Color.red);
		}
		if (showLoading)
		{
			this.DrawOutline(new Rect(200f, 190f, 425f, 75f), "Loading...", loadingText, Color.black, Color.red);
		}
		GUI.matrix = matrix;
	}

	/// <summary>
	/// Draws the text in outColor four times, shifted one unit left, right, up and down, then once
	/// in inColor at the original spot, which gives the text an outline. Because GUIStyle is a
	/// reference type, the style is left with inColor as its normal text colour.
	/// </summary>
	public void DrawOutline(Rect position, string text, GUIStyle style, Color outColor, Color inColor)
	{
		GUIStyle originalStyle = style;
		style.normal.textColor = outColor;
		// The offsets cancel out: x moves by -1 then +1 back to the start, and then y does the
		// same.
		position.x -= 1f;
		GUI.Label(position, text, style);
		position.x += 2f;
		GUI.Label(position, text, style);
		position.x -= 1f;
		position.y -= 1f;
		GUI.Label(position, text, style);
		position.y += 2f;
		GUI.Label(position, text, style);
		position.y -= 1f;
		style.normal.textColor = inColor;
		GUI.Label(position, text, style);
		style = originalStyle;
	}

	public void Main()
	{
	}
}
