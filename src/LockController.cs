using UnityEngine;

/// <summary>
/// Locks its object behind a coin price. An unlock is saved under the object's name, so it lasts.
/// </summary>
public class LockController : MonoBehaviour
{
	public bool isLock;
	public int price;

	void Start()
	{
		if (PlayerPrefs.GetInt(name + "Unlocked") == 1)
		{
			isLock = false;
		}
	}

	public void Unlock()
	{
		isLock = false;
		PlayerPrefs.SetInt(name + "Unlocked", 1);
	}
}
