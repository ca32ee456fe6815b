// Stand-in for the ScreenOverlay image effect (Unity standard assets): keeps its intensity, draws nothing.
using UnityEngine;

public class ScreenOverlay : MonoBehaviour
{
	public float intensity = 1f;
}
