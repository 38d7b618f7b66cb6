/*
 * Runs a half-second timed phase on a UI element, writing its local position each frame until the
 * time passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TweenRight2Left : MonoBehaviour
{
    public float Duration = 0.5f;
    //使用的动画曲线
    public AnimationCurve AnimCure;

    float tmpTime;

    bool IsComplete;

    RectTransform CurrTrans;

    Vector3 CurrPos;

    // Use this for initialization
    void Start ()
    {
        CurrTrans = GetComponent<RectTransform>();
        CurrPos = CurrTrans.localPosition;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Nothing clears IsComplete, so once set the component stops touching the transform for
        // good.
        if (IsComplete)
            return;

        tmpTime += Time.deltaTime;
        if(tmpTime > 0.5f)
            IsComplete = true;
        else
        {
            // Writes back the position captured in Start, which holds the element in place during
            // that half second.
            CurrTrans.localPosition = new Vector3(CurrPos.x,CurrPos.y,CurrPos.z);
        }
    }
}
