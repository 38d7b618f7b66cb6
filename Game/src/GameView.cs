/*
 * Awake adds GameViewPresenter. HandButton turns btnPause and btnJump presses into ViewEvent
 * messages, and returns true for every name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono {

        public TouchWJ touch;
		protected override void Awake ()
		{

			base.Awake ();
			 gameObject.AddComponent<GameViewPresenter>();
		}
	protected override bool HandButton (GameObject btn)
	{
			switch(btn.name){
				case "btnPause":OnSendMessage(ViewEvent.Pause,null);break;
				case "btnJump":OnSendMessage(ViewEvent.Jump,null);break;
			}
			return true;
	}
	static Dictionary<string,int> ew;

}
