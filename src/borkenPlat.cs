/*
 * A moving platform with two boards: while isOpening is set they swing to plus and minus 90
 * degrees, while isClosing is set they lie flat, and the status is recorded before the usual
 * PlatControl movement.
 */
using UnityEngine;

public class borkenPlat : PlatControl
{
	public DoorStatus borkenDoorStatus;
	public Transform[] boards;
	public bool isOpening;
	public bool isClosing;
	// Update is called once per frame
	void Update () 
	{
		if(isOpening)
		{
			borkenDoorStatus=DoorStatus.open;
			boards[0].localRotation=Quaternion.Euler(0,0,90);
			boards[1].localRotation=Quaternion.Euler(0,0,-90);
		}

		if(isClosing)
		{
			borkenDoorStatus=DoorStatus.close;
			boards[0].localRotation=Quaternion.identity;
			boards[1].localRotation=Quaternion.identity;
		}

		MoveMethod();
	}
}
