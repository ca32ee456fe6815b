using UnityEngine;

/// <summary>
/// One-shot sound object: plays on start and destroys itself when the clip finishes.
/// </summary>
public class soundshoot : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		audio.Play();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!audio.isPlaying) Destroy(this.gameObject);
	}
}
