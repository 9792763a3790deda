using UnityEngine;

/// <summary>
/// Spins the tyre about its x axis at x times speed degrees a second; x -1 spins it the other way.
/// </summary>
public class TyreSpin : MonoBehaviour
{
	public float x = 1f;
	public float speed;

	void Update()
	{
		transform.Rotate(new Vector3(x * speed * Time.deltaTime, 0, 0));
	}
}
