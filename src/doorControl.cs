/*
 * Animates doors that switches open and close. isOpening squashes each door item's y scale toward
 * zero and snaps it to 0.07 once below 0.085; isClosing grows it toward the door's own starting
 * scale and snaps it to one at 0.95. A TimeDoor starts closing itself openTime seconds after it
 * has finished opening.
 */
using UnityEngine;

public enum DoorStatus
{
	close,
	open
}

public enum DoorType 
{
	normal,
	TimeDoor
}
public class doorControl :MonoBehaviour
{
	public DoorStatus door_status;
	public Transform[] doorItems;
	private Vector3 org_scale;
	public float speed;
	public bool isOpening;
	public bool isClosing;
	public switchControl sw;
	public DoorType door_Type=DoorType.TimeDoor;
	private bool isOpened;
	public float openTime;
	private float timePadding;
	void Start()
	{
		org_scale=transform.localScale;
	}

	void Update()
	{
		if(isOpening)
		{
			if(doorItems[0].localScale.y>0.085f)
			{
				isClosing=false;
				for(int i=0;i<doorItems.Length;i++)
				{
					// Every item lerps from item 0's scale, so all items follow the first item's
					// progress.
					doorItems[i].localScale=Vector3.Lerp(doorItems[0].localScale,new Vector3(1,0,1),Time.deltaTime*speed);
				}
					
			}
			else
			{
				for(int i=0;i<doorItems.Length;i++)
				{
					doorItems[i].localScale=new Vector3(1,0.07f,1);
				}
				isOpening=false;
				isOpened=true;

				timePadding=0;

				door_status=DoorStatus.open;
			}
		}

		if(isClosing)
		{
			isOpened=false;
			// The switch is called back on each closing frame; this marks the switch open to hits
			// again and sets isClosing on its doors again.
			sw.CloseTheDoor();

			if(doorItems[0].localScale.y<0.95f)
			{
				isOpening=false;
				for(int i=0;i<doorItems.Length;i++)
				{
					doorItems[i].localScale=Vector3.Lerp(doorItems[0].localScale,org_scale,Time.deltaTime*speed*1.5f);
				}
				
			}
			else
			{
				for(int i=0;i<doorItems.Length;i++)
				{
					doorItems[i].localScale=Vector3.one;
				}
				isClosing=false;
				
				door_status=DoorStatus.close;
			}
		}

		if(isOpened)
		{
			if(door_Type==DoorType.TimeDoor)
			{
				timePadding+=Time.deltaTime;
				// timePadding was zeroed when opening finished, so the count starts from that
				// moment.
				if(timePadding>=openTime)
				{
					timePadding=0;
					isClosing=true;
				}
			}
		}
	}
}
