using UnityEngine;

/// <summary>
/// The player vehicle's wheels, and the gameplay controller that holds the tyre prefabs.
/// </summary>
public class playerBIKEControl : MonoBehaviour
{
	public Transform[] wheelObjs;
	public gamePlayController mGamePlayController;
}
