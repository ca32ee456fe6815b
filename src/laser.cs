/*
 * Builds a flickering laser line between random jittered points and damages the player when a ray
 * from Sphere1 hits them. When moving is set, it also patrols between the sibling position1 and
 * position2 markers.
 */
using UnityEngine;
//laser
[System.Serializable]
public class laser : MonoBehaviour {
    public bool moving = false;
    public Color c1 = Color.yellow;
    public Color c2 = Color.red;
    public int lengthOfLineRenderer = 2;
    public bool hv = false;
    public bool rot = false;
    public float speed = 1;
    public float distance = 5;
    
	private bool flip = false;
	private Transform pos1;
	private Transform pos2;
	private Transform mov1;
	private Transform mov2;
	LineRenderer lineRenderer;
	private float skip = 0;
	private float oriRot=0;

	public virtual void  Start (){
	    // The line renderer is created here, so Update can fetch it by type.
	    LineRenderer line=gameObject.AddComponent(typeof(LineRenderer)) as LineRenderer;
		line.material = new Material (Shader.Find("Particles/Additive"));
		line.SetColors(c1, c2);
		line.SetWidth(0.3f,0.1f);
		line.SetVertexCount(lengthOfLineRenderer);
		pos1=transform.Find("Sphere1");
		pos2=transform.Find("Sphere2");
		mov1 =transform.parent.transform.Find("position1");
		mov2 =transform.parent.transform.Find("position2");
		oriRot=transform.eulerAngles.z;
	}
	
	public virtual void  Update (){
		// The ray is only cast when skip is 0, which is one frame in ten (skip counts 0 to 9), so
		// contact costs 50 health every tenth frame.
		if(skip==0){
			RaycastHit hit = new RaycastHit();
			Vector3 fwd = pos1.TransformDirection (Vector3.forward);
				if (Physics.Raycast (pos1.position, fwd, out hit)){
					if(hit.transform.gameObject.tag=="Player"){
						(hit.transform.gameObject.GetComponent(typeof(player)) as player).health-=50;
						if(!hit.transform.gameObject.transform.Find("SoundHurt").audio.isPlaying)hit.transform.gameObject.transform.Find("SoundHurt").audio.Play();
					}
				}
		}
		skip+=1;
		if(skip==10)skip=0;
		lineRenderer = GetComponent(typeof(LineRenderer)) as LineRenderer;
		Vector3 pos = new Vector3 ();
		// Each vertex sits at i*distance/2-distance along one axis, e.g. -5 and -2.5 for two
		// vertices with distance 5. That axis is x when rot and hv are false, y when hv is true,
		// and z when only rot is true; the other axes get a sine wobble plus random jitter.
		for(int i=0;i < lengthOfLineRenderer;i++)
		{
			if(rot==false)if(hv==false)
				pos = new Vector3(transform.position.x+i*distance/2-distance,Mathf.Sin(i*3+Time.time*10)/6+Random.value/2+transform.position.y-0.2f,transform.position.z+Random.value-0.5f);
			else 
				pos = new Vector3(Mathf.Sin(i*3+Time.time*10)/6+Random.value/2+transform.position.x-0.2f,transform.position.y+i*distance/2-distance,transform.position.z+Random.value-0.5f);
			else
				if(hv==false)
					pos = new Vector3(transform.position.x+Random.value-0.5f,Mathf.Sin(i*3+Time.time*10)/6+Random.value/2+transform.position.y-0.2f,transform.position.z+i*distance/2-distance);
				else 
					pos = new Vector3(transform.position.x+Random.value-0.5f,transform.position.y+i*distance/2-distance,Mathf.Sin(i*3+Time.time*10)/6+Random.value/2+transform.position.z-0.2f);
			
			lineRenderer.SetPosition(i, pos);
		}
		
		// The else pairs with the flip test, so nothing moves while moving is false. The laser
		// heads toward its current target and switches target once within 1 unit. Resetting z
		// after LookAt keeps its starting roll.
		if(moving==true)if(flip==true){
			transform.LookAt(mov1);
	        Vector3 angles = transform.eulerAngles;
	        angles.z = oriRot;
	        transform.eulerAngles = angles;	
			transform.Translate(Vector3.forward * Time.deltaTime*speed);
			if(Vector3.Distance(transform.position,mov1.position)<1)flip=false;
		}
		else{
			transform.LookAt(mov2);
	        Vector3 angles = transform.eulerAngles;
	        angles.z = oriRot;
	        transform.eulerAngles = angles;	
			transform.Translate(Vector3.forward * Time.deltaTime*speed);
			if(Vector3.Distance(transform.position,mov2.position)<1)flip=true;
		}
	}
}
