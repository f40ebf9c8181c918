using UnityEngine;
 
[System.Serializable]
public class Thrower : MonoBehaviour {
 public float forceX = 500.0f;
 
 // To detect the collision
 public virtual void OnTriggerEnter (Collider other) {
  // Only bodies with a rigidbody are pushed; the force is along this object's own local Z axis,
  // not the other body's.
  if(other.rigidbody != null)
   other.rigidbody.AddForce(transform.TransformDirection(new Vector3(0, 0, forceX)));
 }
}
