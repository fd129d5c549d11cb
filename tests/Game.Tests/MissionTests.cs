/*
 * Each test saves a selectedLevel through SecurePlayerPrefs, builds the scene with
 * MissionScene.Load, and then checks what the scripts left in the scene, in Global and in the
 * saved values. Scripts run beyond their wake-up only when a test sends Start, Update or OnGUI
 * through MissionScene.Frame, so every test picks which messages run and in what order. The scene
 * list and the saved values are shared, so the assembly attribute keeps tests from running in
 * parallel.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in and Global are static: each test starts from an empty scene, no saved
// values and the Global values the scripts read.
public class MissionTests
{
	public MissionTests()
	{
		PlayerPrefs.DeleteAll();
		GameObject.Scene.Clear();
		Global.isGameStart = false;
		Global.totalBulletShot = 0;
		Global.targetKill = 0;
		AudioListener.volume = 1;
		// With no event, GUI.Button gives false until a test sets one.
		Event.current = null;
	}

	static void Save(string key, string value) => SecurePlayerPrefs.SetString(key, value, Global.PASSWORD);

	/// <summary>
	/// The default is null, so an unsaved key reads as null.
	/// </summary>
	static string Saved(string key) => SecurePlayerPrefs.GetString(key, null, Global.PASSWORD);

	/// <summary>
	/// The level is saved first, because the scene's objects wake up inside MissionScene.Load.
	/// </summary>
	static levelHandler Load(string level, bool isProVersion = false)
	{
		Save("selectedLevel", level);
		return MissionScene.Load(isProVersion);
	}

	static GameObject Player => GameObject.Find("IntaintPlayer(Clone)");

	[Fact]
	public void MissionSetup_SpawnsPlayerAndShowsTheLevel()
	{
		levelHandler handler = Load("2");
		// Turning the handler off and on makes the stub call OnEnable again without Awake;
		// Level1's group, switched on by hand here, is expected to be off again afterwards.
		handler.ObjectsShowInLevel1[0].SetActive(true);
		handler.gameObject.SetActive(false);
		handler.gameObject.SetActive(true);

		Assert.Equal(handler.PlayerPosition2.position.x, Player.transform.position.x);
		Assert.Equal(Quaternion.Euler(0, 316, 0), Player.transform.rotation);
		Assert.Equal(Quaternion.Euler(0, 0, 0), handler.Player.transform.rotation);
		Assert.True(handler.ObjectsShowInLevel2[0].activeSelf);
		Assert.False(handler.ObjectsShowInLevel1[0].activeSelf);
		Assert.Equal(3, Global.targetKill);
		Assert.True(Global.useTimer);
		Assert.Equal(80, Global.playerHealth);
		Assert.Equal(3f, Global.playerHealthDecRatio);
		Assert.Equal(120, handler.timer.targetTime);
		Assert.True(handler.healtbar.activeSelf);
		Assert.False(handler.menuCam.activeSelf);
		Assert.Same(handler.parentObject, GameObject.Find("GameOn(Clone)").transform.parent);

		// Load clears the scene, so Player then finds the new level's clone.
		Load("4");
		Assert.Equal(Quaternion.Euler(0, 90, 0), Player.transform.rotation);
	}

	[Fact]
	public void LevelsFrom3_UseTheSpawnedPlayersTimer()
	{
		levelHandler handler = Load("6");

		Assert.Same(Player.GetComponent<Timer>(), handler.timer);
		Assert.Equal(70, handler.timer.targetTime);
		Assert.Equal(100, Global.playerHealth);
		Assert.Equal(6, Global.targetKill);
	}

	[Fact]
	public void SavedLevelAbove10_IsReplacedBy1To8AndSaved()
	{
		levelHandler handler = Load("10");
		Assert.Equal(handler.PlayerPosition10.position.x, Player.transform.position.x);
		Assert.True(handler.ObjectsShowInLevel10[0].activeSelf);

		handler = Load("12");

		int level = int.Parse(Saved("selectedLevel"));
		Assert.InRange(level, 1, 8);
		// Level 1 spawns at PlyerGenPos and every other level at PlayerPositionN, as MissionScene
		// names its fields.
		Transform spawn = level == 1 ? handler.PlyerGenPos : (Transform)typeof(levelHandler).GetField("PlayerPosition" + level).GetValue(handler);
		Assert.Equal(spawn.position.x, Player.transform.position.x);
	}

	[Fact]
	public void BonusMilestones_StepOncePerMilestone()
	{
		Load("3");
		Assert.Equal("2", Saved("showBonusCount"));
		Assert.Equal("true", Saved("showBonus"));

		// Resetting the flag and loading the same milestone again must not raise it a second time.
		Save("showBonus", "false");
		Load("3");
		Assert.Equal("false", Saved("showBonus"));
		Load("7");
		Assert.Equal("3", Saved("showBonusCount"));
		Assert.Equal("true", Saved("showBonus"));

		Save("showBonus", "false");
		Load("7");
		Assert.Equal("3", Saved("showBonusCount"));
		Assert.Equal("false", Saved("showBonus"));
	}

	[Fact]
	public void MissionObjective_ShowsTheKillTarget()
	{
		Load("4");

		Assert.Equal("Kill 5 enemies", GameObject.Find("GameOn(Clone)").GetComponent<Text>().text);
	}

	[Fact]
	public void MusicOff_MutesOnlyForFalse()
	{
		Save("MusicOn", "False");
		Load("1");
		Assert.Equal(0, AudioListener.volume);

		// Only "False" with a capital F mutes; "false" leaves volume at 1.
		Save("MusicOn", "false");
		Load("1");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void AllowToMovePlayer_FalseForListedLevels()
	{
		Assert.False(Load("5").AllowToMovePlayer());
		Assert.True(Load("0").AllowToMovePlayer());
	}

	[Fact]
	public void Tutorial_DrawnUntilATapStartsTheGame()
	{
		Load("1");
		StringWriter output = new StringWriter();
		// Console is redirected so that the stub's GUI.DrawTexture line, which holds the texture
		// name, can be checked.
		Console.SetOut(output);
		Event.current = new Event { type = EventType.Repaint };
		MissionScene.Frame("OnGUI");
		Assert.Contains("Tutorial", output.ToString());
		Assert.False(Global.isGameStart);

		Event.current = new Event { type = EventType.MouseUp, mousePosition = new Vector2(5, 5) };
		MissionScene.Frame("OnGUI");
		Assert.True(Global.isGameStart);

		output.GetStringBuilder().Clear();
		MissionScene.Frame("OnGUI");
		Assert.Empty(output.ToString());
	}

	[Fact]
	public void BgSound_SwitchesToCombatOnceAtTheFirstShot()
	{
		Load("1");
		AudioSource audio = GameObject.Find("BgSound").GetComponent<AudioSource>();
		MissionScene.Frame("Start");
		MissionScene.Frame("Update");
		Assert.Equal("Background1", audio.clip.name);
		Assert.True(audio.isPlaying);

		Global.totalBulletShot = 1;
		MissionScene.Frame("Update");
		Assert.Equal("Combat", audio.clip.name);

		// With the clip cleared, a further Update must leave it null, which shows the switch to
		// Combat happens once.
		audio.clip = null;
		MissionScene.Frame("Update");
		Assert.Null(audio.clip);
	}

	[Fact]
	public void Parachute_RemovedOnlyOverSceneGroundWithinReach()
	{
		Load("1");
		MissionScene.Frame("Start");
		// Ground's box spans y from -0.5 to 0.5, so here the player is 0.5 above its top, and at
		// 0.75 below the gap is 0.25.
		Player.transform.position = new Vector3(10, 1, 0);
		MissionScene.Frame("Update");
		Assert.NotNull(GameObject.Find("Parachute"));

		// The ray still hits the box, but with the tag changed the parachute is expected to stay.
		GameObject.Find("Ground").tag = "Untagged";
		Player.transform.position = new Vector3(10, 0.75f, 0);
		MissionScene.Frame("Update");
		Assert.NotNull(GameObject.Find("Parachute"));

		GameObject.Find("Ground").tag = "scene";
		MissionScene.Frame("Update");
		Assert.Null(GameObject.Find("Parachute"));
		Assert.Null(Player.GetComponent<RemoveParachot>());
	}

	[Fact]
	public void GameData_HandsOnAdIdsAndSetsTheEditionsLinks()
	{
		Load("1");
		GameData free = GameData.Instance;
		Assert.Same(GameObject.Find("GameData").GetComponent<GameData>(), free);
		// The stub CBSettings keeps the values it is given, so the test can read them back.
		Assert.Equal("YOUR_CHARTBOOST_APP_ID", ChartboostSDK.CBSettings.Instance.AndroidAppId);
		Assert.Equal("YOUR_CHARTBOOST_APP_SIGNATURE", ChartboostSDK.CBSettings.Instance.AndroidAppSecret);
		Assert.NotEmpty(free.packageURL);
		Assert.NotEmpty(free.MoreGame);
		Assert.Empty(free.virtualCurrencyPack1);

		Load("1", true);
		GameData pro = GameObject.Find("GameData").GetComponent<GameData>();
		Assert.Equal("1000_coinspack", pro.virtualCurrencyPack1);
		Assert.Empty(pro.packageURL);
		Assert.Empty(pro.MoreGame);
	}

	[Fact]
	public void SecurePlayerPrefs_ReadsBackWhatItHidesAndDefaultsWhenUnsaved()
	{
		Save("MusicOn", "False");

		Assert.Equal("False", Saved("MusicOn"));
		Assert.DoesNotContain("False", PlayerPrefs.GetString("MusicOn"));
		// Nothing was saved under this key, so the default "1" is parsed, giving 1.
		Assert.Equal(1, SecurePlayerPrefs.GetInt("showBonusCount", "1", Global.PASSWORD));
	}
}
