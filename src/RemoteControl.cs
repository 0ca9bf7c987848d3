/*
 * Acts as a teleporter: a rigidbody entering the trigger is moved to relatedRemote and sent off at
 * its incoming speed toward relatedEnd.
 */
using UnityEngine;

public class RemoteControl:MonoBehaviour
{
	public Transform relatedRemote;
	public Transform relatedEnd;
	private Vector3 VDir;
	private float power;
	void Start()
	{
		if(relatedEnd!=null)
		{
			VDir=(relatedEnd.position-relatedRemote.position).normalized;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.rigidbody!=null)
		{
			power=other.rigidbody.velocity.magnitude;
			other.rigidbody.velocity=Vector3.zero;

			other.transform.position=relatedRemote.position;
			other.rigidbody.velocity=VDir*power;

		}
	}
}
