/*
 * Aims this object at targte each time Unity draws gizmos.
 */
using UnityEngine;

public class LokkAtTarGet : MonoBehaviour {

	public GameObject targte;

	void OnDrawGizmos()
	{
		transform.LookAt (targte.transform);
	}
}
