using UnityEngine;

/// <summary>
/// Where the vehicle starts in this level.
/// </summary>
public class LevelInfo : MonoBehaviour
{
	public Transform RickShawPosition;
}
