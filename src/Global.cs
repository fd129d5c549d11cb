using UnityEngine;
using UnityEngine.UI;
using System;

public class RemoveParachot : MonoBehaviour {

	public GameObject parachot;
	private RemoveParachot removeParachot;

	private float distToGround;

	public string terrainTag = "scene";
	public float distanceFromGround = 0.4f;

	// Use this for initialization
	void Start () {
		removeParachot = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Once the object is grounded, the parachute object is destroyed and then this component
		// is removed, so the check stops running.
		if (IsGrounded () == true && parachot != null) {
			Destroy (parachot);
			Destroy (removeParachot);
		}
	}

	/// <summary>
	/// The ray reaches distToGround plus distanceFromGround; distToGround is never set here, so it
	/// stays 0 and the default ray length is 0.4 units.
	/// </summary>
	private bool IsGrounded() {
		RaycastHit hit;
		// Casting along the object's own down axis means the ray tilts when the object rotates.
		Vector3 rayDirection = transform.TransformDirection (- Vector3.up);
		bool isHit = Physics.Raycast (transform.position, rayDirection, out hit, distToGround + distanceFromGround);

		if (isHit) {
			// A hit on a collider with any other tag returns false and draws no debug ray.
			if (hit.collider.tag == terrainTag) {

				if (Global.IS_DEBUG_MODE == true) {
					Debug.DrawRay (transform.position, rayDirection, Color.blue, 1.0f);
				}

				return true;
			}
		} else {
			if (Global.IS_DEBUG_MODE == true) {
				Debug.DrawRay (transform.position, rayDirection, Color.red, 1.0f);
			}
		}

		return false;
	}
}

/// <summary>
/// Position points.
/// </summary>
[Serializable]
public class PositionPoints {
    public Transform[] points;
}

/// <summary>
/// State the game's scripts share.
/// </summary>
public static class Global {
	public const string PASSWORD = "level-prefs";
	public static bool IS_DEBUG_MODE = false;
	public static bool ismainMenu;
	public static bool isGameStart;
	public static bool useTimer;
	public static int targetKill;
	public static int totalBulletShot;
	public static float playerHealth = 100;
	public static float playerHealthDecRatio;
}
