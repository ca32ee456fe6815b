/*
 * Draws a tapered line from this object to endPosition, shading from c1 to c2. Start adds and sets
 * up the LineRenderer once, and Update rewrites both endpoints every frame so the line follows
 * either object.
 */
using System;
using UnityEngine;

[Serializable]
public class tutor : MonoBehaviour
{
	public Color c1;
	public Color c2;
	public int lengthOfLineRenderer;
	public Transform endPosition;
	public tutor () {
	    c1 = Color.yellow;
        c2 = Color.red;
        lengthOfLineRenderer = 2;
	}

	void Start () { 
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
     	lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
	    lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.1f, 0.05f);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	
    void Update() { 
    	LineRenderer lineRenderer = GetComponent<LineRenderer>();
    	lineRenderer.SetPosition(0, transform.position);
    	lineRenderer.SetPosition(1, endPosition.position);
	}
}
