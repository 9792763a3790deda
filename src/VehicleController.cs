using UnityEngine;

/// <summary>
/// A garage car's number plates.
/// </summary>
public class VehicleController : MonoBehaviour
{
	public TextMesh NumPlateTextFront;
	public TextMesh NumPlateTextBack;
}
