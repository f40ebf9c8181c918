using UnityEngine;
 
[System.Serializable]
public class Thrower : MonoBehaviour {
 public float forceX = 500.0f;
 
 // To detect the collision
 public virtual void OnTriggerEnter (Collider other) {
  // Only bodies with a rigidbody are pushed; the force is along the other body's own local Z axis,
  // not this object's.
  if(other.rigidbody != null)
   other.rigidbody.AddRelativeForce(0, 0, forceX);
 }
}
