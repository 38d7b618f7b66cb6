/*
 * Runs a bonus spin. StartBonusGame locks both buttons and starts StartGame, which scrolls the
 * imgBonus strip for a random 7 to 10 seconds and wraps images around as they pass minx. Check
 * then picks the image nearest to check, and AwardAnimation pops that image over check and puts it
 * back. At the end, AwardAnimation clears isStart, re-enables the buttons and pays out through
 * GetAward. While isStart is set, a second start and BackBonusGame are both ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bonus : MonoBehaviour {
		public Button btnBack;
		public Button btnBonusStart;
		public Image[] imgBonus;
		public Image check;
		public AnimationCurve ac;
		public AnimationCurve ac2;
		float minx;
		public bool isStart;
		public bool IsOK{ get{ return !isStart;}}
		public void StartBonusGame(){
			if (isStart) return;
			isStart=true;
			btnBack.interactable=false;
			btnBonusStart.interactable=false;
			StartCoroutine(StartGame());
		}
		public void BackBonusGame(){
		   	if (isStart) return;
			check.transform.parent.gameObject.SetActive(false);

		}
		IEnumerator StartGame(){
			minx=-477;
			var timer=0f;
		  float s=UnityEngine.Random.Range(1500,2000);
		 	float speed=0f;
			// With int arguments Random.Range excludes the upper bound, so t is 7 to 10 seconds.
			int  t=Random.Range(7,11);
			while (timer<=t) {
				  yield return 1;
					timer+=Time.deltaTime;
					// The strip stands still wherever ac reads 1. For example, ac=0.5 with s=1800
					// gives speed -900, which scales the Vector3.left step below.
					speed=(ac.Evaluate(timer/t)-1)*s;
				  for (int i=0;i<imgBonus.Length;i++)
			    	imgBonus[i].rectTransform.Translate(Vector3.left*Time.deltaTime*speed);
				  for (int i=0;i<imgBonus.Length;i++)
				    	if (imgBonus[i].rectTransform.localPosition.x<=minx)
				    	{
									// An image at or past minx is placed one image-0 width after
									// its predecessor, and image 0 goes after the last image, so
									// all images are assumed equally wide.
									if (i==0) imgBonus[0].rectTransform.localPosition=new Vector3(imgBonus[imgBonus.Length-1].rectTransform.localPosition.x+imgBonus[0].rectTransform.sizeDelta.x,imgBonus[0].rectTransform.localPosition.y,imgBonus[0].rectTransform.localPosition.z);
									else imgBonus[i].rectTransform.localPosition=new Vector3(imgBonus[i-1].rectTransform.localPosition.x+imgBonus[0].rectTransform.sizeDelta.x,imgBonus[i-1].rectTransform.localPosition.y,imgBonus[i-1].rectTransform.localPosition.z);
				    	}
			}
				Check();
		}
		public void Check(){
				int i=0;
				for (int j=0;j<imgBonus.Length;j++)
				{
					// Comparison is strict, so on a tie the lower index wins.
					if(Vector3.Distance(check.transform.position,imgBonus[j].transform.position)<Vector3.Distance(check.transform.position,imgBonus[i].transform.position)) i=j;
				}
				StartCoroutine(AwardAnimation(imgBonus[i].rectTransform,i));
		}
		IEnumerator AwardAnimation(RectTransform rct,int id){
				Transform parentTemp=rct.transform.parent;
				// Reparenting under check and moving to last sibling draws the winner above the
				// rest until it is put back.
				rct.transform.parent=check.transform;
				rct.SetAsLastSibling();
				var oldPos=rct.position;
				var tempPos=check.transform.position;
				Vector3 tempScale=Vector3.one;
				float timer=0f;
				while(timer<=2){
					yield return 1;
					timer+=Time.deltaTime;
					if (timer<0.5f)
					rct.position=Vector3.Lerp(oldPos,tempPos,timer*2);
					// For the whole two seconds the scale is twice ac2 at timer/2. The move toward
					// check only happens in the first half second.
					tempScale.x=ac2.Evaluate(timer/2)*2;
					tempScale.y=ac2.Evaluate(timer/2)*2;
					rct.localScale=tempScale;
				}
				timer=0;
				yield return new WaitForSeconds(1.5f);
				while(timer<=0.5f){
						yield return 1;
						timer+=Time.deltaTime;
						rct.position=Vector3.Lerp(tempPos,oldPos,timer*2);
						// This lerps from the current scale each frame, so it compounds, and it
						// reaches one when timer hits 0.5.
						rct.localScale=Vector3.Lerp(rct.localScale,Vector3.one,timer*2);
				}
				isStart=false;
				rct.transform.parent=parentTemp;
				btnBack.interactable=true;
				btnBonusStart.interactable=true;
				GetAward(id);
		}
		void GetAward(int awardId){
			// The index is the image's slot in imgBonus. Indices outside 0 to 6 award nothing.
			switch(awardId){
				case 0:PlayerManager.Instance.AddCoins(500);break;
				case 1:PlayerManager.Instance.AddCoins(100);break;
				case 2:PlayerManager.Instance.AddTickets(1);break;
				case 3:PlayerManager.Instance.AddCoins(5000);break;
				case 4:PlayerManager.Instance.AddCoins(1000);break;
				case 5:PlayerManager.Instance.AddTickets(2);break;
				case 6:PlayerManager.Instance.AddCoins(500);break;
			}
		}
}
