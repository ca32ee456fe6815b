using UnityEngine;

//this script resizes the particle system in the scene
public class particle_size : MonoBehaviour {
     public void Start() {
     // Triples the size set in the editor once, at start.
     gameObject.GetComponent<ParticleSystem>().startSize*=3;
     }
     
     public void Update()
     {
}       
}
