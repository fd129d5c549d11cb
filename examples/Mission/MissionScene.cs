using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the mission scene in code, as the scene file would hold it, and
/// sends the engine's messages to its objects. The scene file itself is not part of these scripts.
/// </summary>
public static class MissionScene
{
	public static levelHandler Load(bool isProVersion)
	{
		GameObject.Scene.Clear();
		GameObject gameData = new GameObject("GameData");
		gameData.SetActive(false);
		gameData.AddComponent<GameData>().isProVersion = isProVersion;

		GameObject level = new GameObject("LevelHandler");
		level.SetActive(false);
		levelHandler handler = level.AddComponent<levelHandler>();
		for (int n = 1; n <= 10; n++)
		{
			Transform spawn = new GameObject("SpawnPoint" + n).transform;
			spawn.position = new Vector3(n * 10, 3, 0);
			typeof(levelHandler).GetField(n == 1 ? "PlyerGenPos" : "PlayerPosition" + n).SetValue(handler, spawn);
			GameObject group = new GameObject("Level" + n + "Objects");
			group.SetActive(false);
			typeof(levelHandler).GetField("ObjectsShowInLevel" + n).SetValue(handler, new[] { group });
		}
		handler.Player = new GameObject("IntaintPlayer", false) { tag = "Player" };
		handler.Player.AddComponent<Timer>();
		handler.Player.AddComponent<RemoveParachot>().parachot = new GameObject("Parachute");
		handler.timer = new GameObject("Timer").AddComponent<Timer>();
		handler.menuCam = new GameObject("MenuCamera");
		handler.healtbar = new GameObject("HealthBar");
		handler.healtbar.SetActive(false);
		handler.GameOn = new GameObject("GameOn", false);
		handler.GameOn.AddComponent<MissonObjective>();
		handler.GameOn.AddComponent<Text>();
		handler.parentObject = new GameObject("Canvas").transform;
		handler.txtTutorial = new Texture { name = "Tutorial" };

		GameObject ground = new GameObject("Ground") { tag = "scene" };
		ground.AddComponent<BoxCollider>().size = new Vector3(300, 1, 300);
		ground.transform.position = new Vector3(50, 0, 0);

		GameObject music = new GameObject("BgSound");
		music.AddComponent<AudioSource>();
		music.AddComponent<BgSound>().audioClip = new[] { new AudioClip { name = "Background1" }, new AudioClip { name = "Background2" }, new AudioClip { name = "Combat" } };

		gameData.SetActive(true);
		level.SetActive(true);
		return handler;
	}

	/// <summary>Sends a message (Start, Update, OnGUI) to each active object, as the engine does.</summary>
	public static void Frame(string message)
	{
		foreach (GameObject go in GameObject.Scene.ToArray())
		{
			if (go.activeSelf)
			{
				go.SendMessage(message);
			}
		}
	}
}
