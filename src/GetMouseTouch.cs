/*
 * Clicking the object pushes its rigidbody backward at the click point and then notifies
 * TortureController.
 */
using UnityEngine;

public class GetMouseTouch : MonoBehaviour {
    private Rigidbody rig;
    public static float maxForce = 30f;
    public static float force = 5f;

	// Use this for initialization
	void Awake () {
        rig = GetComponent<Rigidbody>();
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        Vector3 screenPoint = Input.mousePosition;
        // Using the object's own screen depth places the hit point at the object's distance from
        // the camera.
        screenPoint.z = Camera.main.WorldToScreenPoint(transform.position).z;
        Vector3 hitPoint = Camera.main.ScreenToWorldPoint(screenPoint);
        rig.AddForceAtPosition(Vector3.back * force, hitPoint, ForceMode.VelocityChange);
        TortureController.Shoot();
    }
    public static void ForceChange(float value)
    {
        // The value scales the bonus over the base, so 0 gives 5 and 1 gives 35.
        force = 5f + value * maxForce;
       
    }
}
