/*
 * Sets up the level scene from the level number passed as the scene argument: it shows the number,
 * activates only that level's object, and picks the camera framing and one of three backgrounds.
 */
using UnityEngine;

public class LevelManager:Singleton<LevelManager> 
{
	public int currentLv=1;
	public Camera GameSceneCamera;
	public GameObject[] AllLevels;

	public UILabel levelLable;

	//bg
	public GameObject bgPlane1;
	public GameObject bgPlane2;
	public GameObject bgPlane3;

	void Awake()
	{
		// int.Parse throws unless the argument is an integer, and the value must be from 1 to
		// AllLevels.Length for the index below.
		currentLv=int.Parse(MadLevelManager.MadLevel.arguments);
		levelLable.text=currentLv.ToString();

		for(int i=0;i<AllLevels.Length;i++)
		{
			AllLevels[i].SetActive(false);
		}
		
		AllLevels[currentLv-1].SetActive(true);

		if(currentLv<=2)
		{
			GameSceneCamera.fieldOfView=18;
			GameSceneCamera.transform.localPosition=new Vector3(0,-2,-43.8f);
		}
		else
		{
			GameSceneCamera.fieldOfView=21;
			GameSceneCamera.transform.localPosition=new Vector3(0,-1.25f,-43.8f);
		}

		//bg
		if(currentLv<12)
		{
			bgPlane1.SetActive(true);
			bgPlane2.SetActive(false);
			bgPlane3.SetActive(false);
		}
		else if(currentLv>=12&&currentLv<20)
		{
			bgPlane1.SetActive(false);
			bgPlane2.SetActive(true);
			bgPlane3.SetActive(false);
		}
		else
		{
			bgPlane1.SetActive(false);
			bgPlane2.SetActive(false);
			bgPlane3.SetActive(true);
		}
	}
}
