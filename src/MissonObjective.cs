using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the GameOn menu and shows the mission's objective in the Text on the same object.
/// </summary>
public class MissonObjective : MonoBehaviour
{
	public void UpdateMissionObjectives()
	{
		GetComponent<Text>().text = "Kill " + Global.targetKill + " enemies";
	}
}
