using UnityEngine;

/// <summary>
/// The mission's countdown. levelHandler sets its target time for the level.
/// </summary>
public class Timer : MonoBehaviour
{
	public float targetTime;
}
