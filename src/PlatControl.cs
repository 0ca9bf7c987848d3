/*
 * Moves PlatBody back and forth along movePoints at moveSpeed while CouldMove is set, reversing at
 * each end, so the route runs 0, 1, ... last, ... 0 and repeats.
 */
using UnityEngine;

public class PlatControl:MonoBehaviour
{
	public bool CouldMove;
	private bool moveDirOrder=true;
	public Transform[] movePoints;
	private Transform nextPoint;
	private int nextNumber;
	public Transform PlatBody;

	public float moveSpeed;

	void Start()
	{
		// With fewer than two points nextPoint stays null, so CouldMove has to stay false.
		if(movePoints.Length>1)
		{
			nextPoint=movePoints[1];
			nextNumber=1;
		}
	}
	void Update()
	{
		MoveMethod();
	}

	public void MoveMethod()
	{
		if(CouldMove)
		{
			PlatBody.position=Vector3.MoveTowards(PlatBody.position,nextPoint.position,Time.deltaTime*moveSpeed);
			if(moveDirOrder)
			{
				// A point counts as reached within 0.15 units; with three points, forward travel
				// targets 1, then 2, then turns back to 1.
				if(Vector3.Distance(PlatBody.position,nextPoint.position)<0.15f)
				{
					if(nextNumber<movePoints.Length-1)
					{
						nextNumber++;
						nextPoint=movePoints[nextNumber];
					}
					else
					{
						moveDirOrder=false;
						nextNumber--;
						nextPoint=movePoints[nextNumber];
					}
				}
			}
			else
			{
				if(Vector3.Distance(PlatBody.position,nextPoint.position)<0.15f)
				{
					// At index 0 the direction flips and the platform heads for point 1 again.
					if(nextNumber>0)
					{
						nextNumber--;
						nextPoint=movePoints[nextNumber];
					}
					else
					{
						moveDirOrder=true;
						nextNumber++;
						nextPoint=movePoints[nextNumber];
					}
				}
			}
		}
	}

}
