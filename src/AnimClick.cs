/*
 * Shrinks a UI element to scaleDown while the pointer is held on it and sets it to scaleUp on
 * release, as a press effect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler{

	public Vector3 scaleDown=new Vector3(0.8f,0.8f,1);
	public Vector3 scaleUp=new Vector3(1f,1f,1);

	public void OnPointerDown (PointerEventData ped) {
		transform.localScale=scaleDown;
	}

	public void OnPointerUp(PointerEventData ped) {
		transform.localScale=scaleUp;
	}
}
