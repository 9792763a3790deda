using UnityEngine;

public class NavigationCameraControl : MonoBehaviour 
{
	private Transform busTrans;
	public gamePlayController gpControl;
	public float camHeight;
	public float camZth;
	private float camXth;

	public void InitNav( Transform bt)
	{
		// This is like the start function, we were receiving errors at run time
		// because start() does not wait for other scripts, so we just made it initiable

		busTrans = bt;
		// X is fixed at the vehicle's start position, so the camera follows only in height offset
		// and along Z.
		camXth 		=	busTrans.position.x;
	}

	void Update () 
	{
		// Does nothing until InitNav supplies a target: the vehicle in play, once gpControl has spawned it.
		if(!busTrans && gpControl.SelectedRickShaw)
		{
			InitNav(gpControl.SelectedRickShaw.transform);
		}
		if(busTrans)
		{
			this.gameObject.transform.position = new Vector3(
				camXth, camHeight, busTrans.position.z + camZth);
		}			
	}
}
