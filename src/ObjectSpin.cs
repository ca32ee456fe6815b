using UnityEngine;

/// <summary>
/// Spins the object at a steady rate on each axis.
/// </summary>
[System.Serializable]
public class ObjectSpin : MonoBehaviour {
	
	public float DegreesX =0;
	public float DegreesY =0;
	public float DegreesZ =0;
	
	/// <summary>
	/// Starting from no rotation makes the spin begin from the same orientation every time.
	/// </summary>
	public virtual void Start (){
		transform.localRotation = Quaternion.identity; //Used for spinning in an object in normal direction
	}
	
	public virtual void Update (){
		// Values are degrees per second, so DegreesY of 90 gives a quarter turn per second around
		// the local Y axis.
		transform.Rotate(DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime);
	}
	
	public virtual void Main (){
	}
}
