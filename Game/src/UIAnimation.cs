/*
 * Runs shared UI tweens. Each public Trans method starts a coroutine that waits waitTime, then
 * once per frame lerps a text's number or font size, an Image's color, or a RectTransform's
 * position or scale from "from" to "to" over time seconds. The coroutines run on this object, so
 * they keep going even if the target starts inactive. The position, color and scale tweens also
 * activate their target. TipViewAni plays one anic scale pop over tipTime and then hides the
 * target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAnimation : MonoBehaviour {
	public static UIAnimation Instance;
	public AnimationCurve anic;
	public float tipTime;
	public void Awake(){
		Instance=this;
	}
	public void TransFontNum(Text txt,float from,float to,float time,float waitTime=0){
		StartCoroutine(TransNum(txt,from,to,time,waitTime));
	}
	public void TransFontSize(Text txt,float from,float to,float time,float waitTime=0){
		StartCoroutine(TransSize(txt,from,to,time,waitTime));
	}
	public void TransformPosition(RectTransform rct,Vector3 from,Vector3 to,float time,float waitTime=0){
		StartCoroutine(TransPos(rct,from,to,time,waitTime));
	}
	public void TransformColor(Image img,Color from,Color to,float time,float waitTime=0){
		StartCoroutine(TransColor(img,from,to,time,waitTime));
	}
	public void TransformScale(RectTransform rct,Vector3 from,Vector3 to,float time,float waitTime=0){
		StartCoroutine(TransScale(rct,from,to,time,waitTime));
	}
	IEnumerator TransSize(Text txt,float from,float to,float t,float waitTime){

		yield return new WaitForSeconds(waitTime);
		float timer=0;
		// Mathf.Lerp clamps its t, so an overshoot on the last frame still lands on "to". If t is
		// 0 the loop never runs and nothing is set.
		while(timer<t){
			yield return 1;
			timer+=Time.deltaTime;
			// The lerped size is truncated: 12 to 20 reads 16 at the halfway point.
			txt.fontSize=(int)Mathf.Lerp(from,to,timer/t);
		}

	}
	IEnumerator TransPos(RectTransform rct,Vector3 from,Vector3 to,float t,float waitTime=0){
		yield return new WaitForSeconds(waitTime);
		float timer=0;
		while(timer<t){
			yield return 1;
			timer+=Time.deltaTime;
			rct.localPosition=Vector3.Lerp(from,to,timer/t);
			if (!rct.gameObject.activeSelf)rct.gameObject.SetActive(true);

		}
	}
	IEnumerator TransColor(Image img,Color from,Color to,float t,float waitTime=0){
	yield return new WaitForSeconds(waitTime);
		float timer=0;
		while (timer<t)
		{
			yield return 1;
			timer += Time.deltaTime;
			img.color = Color.Lerp(from, to, timer / t);
			if (!img.gameObject.activeSelf)
				img.gameObject.SetActive(true);
		}
	}
	IEnumerator TransNum(Text txt,float from, float to, float t, float waitTime)
	{

		yield return new WaitForSeconds(waitTime);
		float timer = 0;
		// Only counts upward. If from is at or above to, nothing is written and the text keeps its
		// content. From 0 to 500 over 2 s shows "250" at 1 s.
		while (timer < t&&from<to)
		{
			yield return 1;
			timer += Time.deltaTime;
			txt.text = ((int)Mathf.Lerp(from, to, timer / t)).ToString();
		}
	}
		IEnumerator TransScale(RectTransform rct,Vector3 from,Vector3 to,float t,float waitTime=0){
		yield return new WaitForSeconds(waitTime);
		float timer=0;
		while(timer<t){
			yield return 1;
			timer+=Time.deltaTime;
				rct.localScale=Vector3.Lerp(from,to,timer/t);
			if (!rct.gameObject.activeSelf)rct.gameObject.SetActive(true);
		}
	}
	bool showing;
	public void TipViewAni(RectTransform rct){
		// While a pop is showing, any call is ignored, even one for a different rct.
		if (showing)return;
		StartCoroutine(Ani(rct));
	}
	IEnumerator Ani(RectTransform rct){
		showing=true;
		var timer=0f;
		// The timer starts one deltaTime ahead, and the scale's z stays 0 during the pop.
		timer+=Time.deltaTime;
		Vector3 temp;
		temp.z=0;
		while (timer<tipTime) {
				yield return 1;
				timer+=Time.deltaTime;
				temp.x=anic.Evaluate(timer/tipTime);
				temp.y=anic.Evaluate(timer/tipTime);
				rct.localScale=temp;
		}
		// The target is hidden at the curve's final scale, which is not reset.
		rct.gameObject.SetActive(false);
		showing=false;
	}
}
