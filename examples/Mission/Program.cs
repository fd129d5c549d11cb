/*
 * Saves the arguments encrypted under Global.PASSWORD before calling MissionScene.Load, because
 * Load activates the scene's objects and their Awake and OnEnable run inside it. The printout
 * reads back what those scripts left in the scene, in Global, in GameData and in the saved values.
 * Each frame then sends Update and then OnGUI, with a tap on frame 2 and a first shot on frame 4.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Saves each KEY=VALUE argument as the game's menus would, loads the mission scene, prints the
// mission, then runs frames until the parachute is removed.
foreach (string arg in args.Where(a => a.Contains('=')))
{
	// Only the first '=' splits, so "a=b=c" saves key "a" with value "b=c".
	string[] pair = arg.Split('=', 2);
	SecurePlayerPrefs.SetString(pair[0], pair[1], Global.PASSWORD);
}
// "--pro" has no '=', so the loop above never saves it as a key.
levelHandler handler = MissionScene.Load(args.Contains("--pro"));
// A key never saved prints "(not saved)" instead of being decrypted.
string Saved(string key) => SecurePlayerPrefs.GetString(key, "(not saved)", Global.PASSWORD);

// The player in handler.Player was built outside the scene list, so Find can only return a copy,
// which Instantiate names with "(Clone)".
GameObject player = GameObject.Find("IntaintPlayer(Clone)");
Console.WriteLine($"Player: {player.name} at {player.transform.position}");
Console.WriteLine("Level objects shown: " + string.Join(", ", GameObject.Scene.Where(g => g.activeSelf && g.name.StartsWith("Level") && g.name.EndsWith("Objects")).Select(g => g.name)));
Console.WriteLine($"Timer targetTime: {handler.timer.targetTime}");
Console.WriteLine($"targetKill: {Global.targetKill}, useTimer: {Global.useTimer}, playerHealth: {Global.playerHealth}, playerHealthDecRatio: {Global.playerHealthDecRatio}");
Console.WriteLine($"Objective: {GameObject.Find("GameOn(Clone)").GetComponent<Text>().text}");
Console.WriteLine($"AllowToMovePlayer: {handler.AllowToMovePlayer()}");
Console.WriteLine($"AudioListener.volume: {AudioListener.volume}");
Console.WriteLine($"Saved selectedLevel: {Saved("selectedLevel")}, showBonusCount: {Saved("showBonusCount")}, showBonus: {Saved("showBonus")}");
Console.WriteLine($"GameData packageURL: '{GameData.Instance.packageURL}', MoreGame: '{GameData.Instance.MoreGame}', virtualCurrencyPack1: '{GameData.Instance.virtualCurrencyPack1}'");

MissionScene.Frame("Start");
AudioSource audio = GameObject.Find("BgSound").GetComponent<AudioSource>();
Console.WriteLine($"Start: playing {audio.clip.name} ({audio.isPlaying})");
// At most 40 frames, with the player dropping 0.25 per frame, for 10 units in all.
for (int frame = 1; frame <= 40; frame++)
{
	// The engine's gravity: the player falls a step each frame.
	player.transform.position = player.transform.position + new Vector3(0, -0.25f, 0);
	if (frame == 4)
	{
		// Stands in for the weapon script, which is not in these files.
		Global.totalBulletShot = 1;
	}
	// The clip is compared before and after Update so that only the frame that switched it is
	// reported.
	AudioClip before = audio.clip;
	MissionScene.Frame("Update");
	if (audio.clip != before)
	{
		Console.WriteLine($"Frame {frame}: first shot, playing {audio.clip.name}");
	}
	// The event is set after Update and before OnGUI; GUI.Button counts only MouseUp, so frame 2
	// at (10, 10) is the only tap.
	Event.current = new Event { type = frame == 2 ? EventType.MouseUp : EventType.Repaint, mousePosition = new Vector2(10, 10) };
	MissionScene.Frame("OnGUI");
	if (frame == 2)
	{
		Console.WriteLine($"Frame {frame}: tap, isGameStart: {Global.isGameStart}");
	}
	// The loop ends once the component has been destroyed.
	if (player.GetComponent<RemoveParachot>() == null)
	{
		Console.WriteLine($"Frame {frame}: parachute removed at height {player.transform.position.y}, parachute in scene: {GameObject.Find("Parachute") != null}");
		break;
	}
}
