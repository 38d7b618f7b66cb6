/*
 * Bobs a UI element up and down from its starting local position along an animation curve.
 */
using UnityEngine;

public class CoinsJump : MonoBehaviour
{
    public AnimationCurve ac;

    RectTransform rect;

    Vector3 pos;

    float timer;

    private void Awake()
    {
        rect = GetComponent<RectTransform>();
        pos = rect.localPosition;
    }

    private void Update()
    {
        Debug.Log("跳动");

        timer += Time.deltaTime; 
        // The curve is sampled by total elapsed time and scaled by 20 units. The timer never
        // resets, so the curve's wrap mode sets what happens after its last key. The two-argument
        // Vector3 sets z to 0.
        rect.localPosition = new Vector3(pos.x, pos.y + ac.Evaluate(timer) * 20);
    }
}
