// Stand-in for the explosion asset's force component: it keeps its power and radius.
using UnityEngine;

public class DetonatorForce : MonoBehaviour {
	public float power;
	public float radius;
}
