/*
 * Lets the player drag to orbit this object around a target while the game status is 1. Start
 * records the starting position and rotation; when a touch ends or is cancelled, time resumes and
 * iTween eases the object back to them.
 */
using UnityEngine;

[System.Serializable]
public class ObjectRotate : MonoBehaviour {
	public Transform target;
	public float distance = 10.0f;

	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	public int yMinLimit = -20;
	public int yMaxLimit = 80;

	private float x = 0.0f;
	private float y = 0.0f;

	private Vector3 orgPos;
	private Quaternion orgRot;

	private GameObject go;

	public virtual void  Start (){
		go = this.gameObject;
		iTween.Stop(go);
		
		orgPos = transform.position;
		orgRot = transform.rotation;
	    Vector3 angles = transform.eulerAngles;
	    x = angles.y;
	    y = angles.x;
	 
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

	} 

	public int xsign = 1;

	public virtual void  LateUpdate (){
		float dot;
		
		// When this object's up points away from the target's up the dot product is negative, so
		// xsign flips horizontal drag to keep it following the finger.
		dot = Vector3.Dot( transform.TransformDirection(Vector3.up), target.transform.TransformDirection(Vector3.up));
		if( dot >= 0 )
			xsign = 1;
		else
			xsign = -1;
			
		if( GlobalData.CURRENT_GAME_STATUS == 1 ) {
			foreach (Touch touch in Input.touches) {		
				if (touch.phase == TouchPhase.Moved){			
				    if(go) 
				    	iTween.Stop(go);
	     			
				    // Game time stops while dragging and resumes only on a touch that ends or is cancelled.
				    Time.timeScale = 0;
	     			
				    // Yaw follows horizontal drag and pitch follows vertical, each scaled by speed
				    // and 0.02; e.g. a 10 pixel move with xSpeed 250 adds 50 degrees.
				    x += xsign * touch.deltaPosition.x * xSpeed * 0.02f;
				    y -= touch.deltaPosition.y * ySpeed * 0.02f;

					Quaternion rotation = Quaternion.Euler(y, x, 0);
					// The object sits distance units behind the target along the rotated forward
					// axis.
					Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position;

				    transform.rotation = rotation;
				    transform.position = position;
				}
			
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){			
				
				    Time.timeScale = 1;

					if(go){
						iTween.MoveTo(go, orgPos, 0.75f);
						iTween.RotateTo(go, orgRot.eulerAngles, 1.25f);
						
					}
						
				}
			}
		}
	}
}
