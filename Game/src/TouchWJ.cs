/*
 * Turns pointer drags on this UI element into movement deltas that other code reads from inputX
 * and inputY.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchWJ : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    public float inputX;
    public float inputY;

    Vector2 lastPos;

    bool isTouch; 

	public void OnPointerDown(PointerEventData eventData)
	{
        inputX = 0;
        inputY = 0;  
        lastPos = eventData.position;
        isTouch = true; 
	} 

	public void OnPointerUp(PointerEventData eventData)
	{
        // Zeroing on release stops a reader from seeing the last drag step after the finger lifts.
        inputX = 0;
        inputY = 0; 
        isTouch = false; 
	}

	public void OnDrag(PointerEventData eventData)
	{
        // The delta runs from the previous drag event, not the press point, so it holds one step
        // only: moving from (100,50) to (104,47) gives inputX 4 and inputY -3. The step stays
        // until the next drag event or the release.
        inputX = eventData.position.x - lastPos.x;
        inputY = eventData.position.y - lastPos.y;
        lastPos = eventData.position; 
	}


}
