/*
 * Each physics step, faces the tagged Player, then forces the x angle to 90 degrees so only the
 * yaw follows it.
 */
using UnityEngine;

public class mark : MonoBehaviour {

  public void Start() {
    
    }
    public void FixedUpdate () {
    GameObject gp=GameObject.FindWithTag("Player");
    transform.rotation=Quaternion.identity;
    transform.LookAt(gp.transform);
    Vector3 angles=transform.eulerAngles;
    angles.x=90;
    transform.eulerAngles=angles;
  }
  
}
