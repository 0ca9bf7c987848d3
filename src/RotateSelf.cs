/*
 * Rotates the object about z, lowering the angle by speed degrees per second from its starting
 * rotation.
 */
using UnityEngine;

public class RotateSelf:MonoBehaviour
{
	public float speed;
	private Transform _trs;
	private Vector3 org_rotate;
	void Start()
	{
		_trs=transform;
		org_rotate=_trs.rotation.eulerAngles;
	}

	void Update()
	{
		org_rotate.z-=speed*Time.deltaTime;
		_trs.rotation=Quaternion.Euler(org_rotate);
	}
}
