/*
 * When first hit, the switch sets its animator's open flag and starts opening its doors, or its
 * broken platform if it has no doors. CloseTheDoor reverses both and lets it be hit again.
 */
using UnityEngine;

public enum switchStatus 
{
	open,
	close
}

public class switchControl:MonoBehaviour
{
	public switchStatus switch_status=switchStatus.close;
	public Animator switchObjectAni;
	public doorControl[] doors;

	public borkenPlat bPlat;


	public bool OpenTheDoor()
	{
		// An open switch returns false, so repeated hits do nothing until it is closed.
		if(switch_status==switchStatus.open)
			return false;

		switch_status=switchStatus.open;
		switchObjectAni.SetBool("open",true);

		if(doors!=null&&doors.Length>0)
		{
			foreach(doorControl dc in doors)
			{
				dc.isOpening=true;
			}
		}
		else if(bPlat!=null)
		{
			bPlat.isOpening=true;
		}

		return true;
	}

	public void CloseTheDoor()
	{
		switch_status=switchStatus.close;
		switchObjectAni.SetBool("open",false);
		if(doors!=null&&doors.Length>0)
		{
			foreach(doorControl dc in doors)
			{
				dc.isClosing=true;
			}
		}
		else if(bPlat!=null)
		{
			bPlat.isClosing=true;
		}
	}
}
