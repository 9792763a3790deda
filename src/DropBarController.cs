/*
 * Hides its own GameObject whenever BarInactive is called.
 */
using UnityEngine;

public class DropBarController : MonoBehaviour
{
	public void BarInactive()
	{
		gameObject.SetActive(false);
	}
}
