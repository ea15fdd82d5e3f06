using UnityEngine;

/// <summary>
/// The health bar: its x scale follows the health fraction.
/// </summary>
public class ChangeScale : MonoBehaviour
{
	public static ChangeScale instance;

	void Awake()
	{
		instance = this;
	}

	public void ChangeScaling(float pfScale)
	{
		Vector3 lvScale = transform.localScale;
		lvScale.x = pfScale;
		transform.localScale = lvScale;
	}
}
