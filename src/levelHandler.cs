/*
 * Sets up a level when the object is enabled. It reads the saved level number, spawns the game-on
 * menu and the player, and turns on that level's scene objects. It also writes the level's rules
 * into Global: kill target, health drop rate, timer use and length, and starting health. After the
 * level branch, the spawned menu is found again so its mission objectives are refreshed, and audio
 * volume is set from the saved music option. OnGUI then shows a tap-to-dismiss tutorial screen
 * until Global.isGameStart becomes true, and AllowToMovePlayer tells other code whether the
 * current level permits moving the player.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelHandler : MonoBehaviour
{

    public Transform PlayerPosition2;
    public Transform PlayerPosition3;
    public Transform PlayerPosition4;
    public Transform PlayerPosition5;
    public Transform PlayerPosition6; 
    public Transform PlayerPosition7;
    public Transform PlayerPosition8;
    public Transform PlayerPosition9;
    public Transform PlayerPosition10;

    public GameObject Player;
    public GameObject menuCam;
    public Transform PlyerGenPos;

    public GameObject[] ObjectsShowInLevel0;

    public GameObject[] ObjectsShowInLevel1;
    public GameObject[] ObjectsShowInLevel2;
    public GameObject[] ObjectsShowInLevel3;
    public GameObject[] ObjectsShowInLevel4;
    public GameObject[] ObjectsShowInLevel5;
    public GameObject[] ObjectsShowInLevel6;
    public GameObject[] ObjectsShowInLevel7;
    public GameObject[] ObjectsShowInLevel8;
    public GameObject[] ObjectsShowInLevel9;
    public GameObject[] ObjectsShowInLevel10;

    public RuntimeAnimatorController[] AnimControllerList;

    public GameObject OilDrumLevel1;
    public GameObject OilDrum;
    public Transform oilDrumPosLvl1;
    public Transform oilDrumPosLvl3;
    public Transform oilDrumPosLvl5;
    public Transform oilDrumPosLvl10;
    public Timer timer;

    public GameObject GameOn;
    public Transform parentObject;
    public GameObject healtbar;
    Animator animator;
    bool isFirstTimeUpdate;

    public string playerTag = "Player";
    private int selectedLevel = 1;
    /// <summary>
    /// Levels for which AllowToMovePlayer returns false. Every level from 1 to 10 is listed, and
    /// those are all the positive values OnEnable can leave, so the entries above 10 are never
    /// matched after OnEnable has run.
    /// </summary>
    private int[] levelInPlayerNotMove = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 16, 20, 21, 22, 23 };
    public Texture txtTutorial;
    /// <summary>
    /// Whole-screen rectangle for the tutorial image and its invisible button. It is sized from
    /// Screen.width and Screen.height when OnEnable runs and is not updated if the screen size
    /// changes later.
    /// </summary>
    Rect rectFullScreen;
    public GUIStyle guiEmptyStyle;
    private void OnEnable()
    {
        rectFullScreen = new Rect(0, 0, Screen.width, Screen.height);
        // Replaces any style set in the Inspector with a blank one, so the full-screen button in
        // OnGUI draws nothing over the tutorial texture.
        guiEmptyStyle = new GUIStyle();
        Global.ismainMenu = false;
        // Keeps the device screen from dimming or locking while the level is played.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        selectedLevel = SecurePlayerPrefs.GetInt("selectedLevel",  "1",  Global.PASSWORD);
        // Saved levels above 10 are replaced by a random level. The int overload of Random.Range
        // excludes its upper bound, so the result is 1 to 8. The new level is saved, so the next
        // load reads it.
        if (selectedLevel > 10)
        {
            selectedLevel = UnityEngine.Random.Range(1, 9);
            SecurePlayerPrefs.SetString("selectedLevel", selectedLevel.ToString(), Global.PASSWORD);
        }
        if (healtbar)
        {
            healtbar.SetActive(true);
        }
        
        // The menu is created before the level branch. The lookup of "GameOn(Clone)" near the end
        // of this method finds this instance when the prefab is named GameOn, because Unity names
        // clones after the prefab with "(Clone)" appended.
        currnetMenus = GameObject.Instantiate(GameOn);
        currnetMenus.transform.SetParent(parentObject.transform,false);

        print(selectedLevel + " level");
        // Default starting health for every level; level 2 lowers it to 80 below.
        Global.playerHealth = 100;
        menuCam.SetActive(false);
        // Cleared first so that a level without a Timer plays with no timer. Each branch sets it
        // back to true only when it has a Timer to configure.
        Global.useTimer = false;
        if (selectedLevel ==1)
        {
            Instantiate(Player, PlyerGenPos.transform.position, Quaternion.Euler(0, 0, 0));
            // Levels 1 and 2 use the Timer assigned in the Inspector. Levels 3 to 10 instead take
            // it from the object tagged Player right after spawning.
            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
         
                
           if (ObjectsShowInLevel1 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel1)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.targetKill = 3;
           

            Global.playerHealthDecRatio = 6f;

        }

        else if (selectedLevel == 2)
        {
            GameObject player = Instantiate(Player, PlayerPosition2.transform.position, Quaternion.Euler(0, 0, 0));
            // Level 1's object group is switched off before level 2's is shown. Levels 3, 5, 6, 7
            // and 8 likewise hide the group of the level just below them, while levels 1, 4, 9 and
            // 10 hide none.
            if (ObjectsShowInLevel1 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel1)
                {
                    objecttoShow.SetActive(false);
                }
            }
            Global.playerHealth = 80;

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            // The position is set again after instantiation, and this rotation replaces the zero
            // rotation passed to Instantiate, so the player's final facing comes from these lines.
            player.transform.position = PlayerPosition2.transform.position;
            player.transform.rotation = Quaternion.Euler(0, 316, 0);//360-44
            if (ObjectsShowInLevel2 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel2)
                {
                    objecttoShow.SetActive(true);
                }
            
            }
            Global.targetKill = 3;
            

            Global.playerHealthDecRatio =3f;

        }

        else if (selectedLevel == 3)
        {
            if (ObjectsShowInLevel2 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel2)
                {
                    objecttoShow.SetActive(false);
                }
            }
            Instantiate(Player, PlayerPosition3.transform.position, Quaternion.Euler(0, 0, 0));
            // Instantiate has already placed the new player in the scene, so FindWithTag can
            // return it here. The Timer is taken from whichever active object carries the Player
            // tag.
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();
            
      
            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }

            if (ObjectsShowInLevel3 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel3)
                {
                    objecttoShow.SetActive(true);
                }
                Global.targetKill = 4;
            }
            Global.playerHealthDecRatio = 3f;

            // showBonusCount works as a one-way counter read with a default of 1. Level 3 moves it
            // from 1 to 2 and raises showBonus, and level 7 moves it from 2 to 3. For example, on
            // a fresh save that reaches level 7 before level 3, level 7 gives no bonus because the
            // count is still 1.
            if (SecurePlayerPrefs.GetInt("showBonusCount",  "1",  Global.PASSWORD) == 1)
            {
                SecurePlayerPrefs.SetString("showBonusCount", "2", Global.PASSWORD);
                SecurePlayerPrefs.SetString("showBonus", "true", Global.PASSWORD);
                // Flushes PlayerPrefs to storage at once instead of waiting for the application to
                // quit.
                PlayerPrefs.Save();
            }
            
        }

        else if (selectedLevel == 4)
        {
            if (ObjectsShowInLevel4 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel4)
                {
                    objecttoShow.SetActive(true);
                }
            }

            GameObject player = Instantiate(Player, PlayerPosition4.transform.position, Quaternion.Euler(0, -10, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();
            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            // Overrides the Y rotation of -10 given to Instantiate, so the level 4 player faces 90
            // degrees.
            player.transform.rotation = Quaternion.Euler(0, 90, 0);
            Global.targetKill = 5;

            Global.playerHealthDecRatio = 1f;
        }

        else if (selectedLevel == 5)
        {
           
            if (ObjectsShowInLevel4 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel4)
                {
                    objecttoShow.SetActive(false);
                }
            }
            Instantiate(Player, PlayerPosition5.transform.position, Quaternion.Euler(0, 55, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
           
            if (ObjectsShowInLevel5 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel5)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.playerHealthDecRatio = 0.5f;
            Global.targetKill = 6;
        }
        else if (selectedLevel == 6)
        {
            Instantiate(Player, PlayerPosition6.transform.position, Quaternion.Euler(0, -50, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                // Level 6 gets a target time of 70 instead of the 120 used by every other level
                // with a timer.
                timer.targetTime = 70;
            }
            if (ObjectsShowInLevel5 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel5)
                {
                    objecttoShow.SetActive(false);
                }
            }
            if (ObjectsShowInLevel6 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel6)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.playerHealthDecRatio = 2f;
            Global.targetKill = 6;
        }
        else if (selectedLevel == 7)
        {
            if (ObjectsShowInLevel6 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel6)
                {
                    objecttoShow.SetActive(false);
                }
            }


            Instantiate(Player, PlayerPosition7.transform.position, Quaternion.Euler(0, 10, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            if (ObjectsShowInLevel7 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel7)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.targetKill = 7;
            // Passes only after level 3 has already moved the counter to 2. It then moves the
            // counter to 3, so this bonus is raised once.
            if (SecurePlayerPrefs.GetInt("showBonusCount",  "1",  Global.PASSWORD) == 2)
            {
                SecurePlayerPrefs.SetString("showBonusCount", "3", Global.PASSWORD);
                SecurePlayerPrefs.SetString("showBonus", "true", Global.PASSWORD);
                PlayerPrefs.Save();
            }
            Global.playerHealthDecRatio = 1;
        }
        else if (selectedLevel == 8)
        {
            if (ObjectsShowInLevel7 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel7)
                {
                    objecttoShow.SetActive(false);
                }
            }


            Instantiate(Player, PlayerPosition8.transform.position, Quaternion.Euler(0, -10, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            if (ObjectsShowInLevel8 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel8)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.targetKill = 9;
            Global.playerHealthDecRatio = 1;
        }
        else if (selectedLevel == 9)
        {
            Instantiate(Player, PlayerPosition9.transform.position, Quaternion.Euler(0, 50, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            if (ObjectsShowInLevel9 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel9)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.targetKill = 8;
            Global.playerHealthDecRatio = 0.5f;
        }
        else if (selectedLevel == 10)
        {
            Instantiate(Player, PlayerPosition10.transform.position, Quaternion.Euler(0, 80, 0));
            timer = GameObject.FindWithTag("Player").GetComponent<Timer>();

            if (timer != null)
            {
                Global.useTimer = true;
                timer.targetTime = 120;
            }
            if (ObjectsShowInLevel10 != null)
            {
                foreach (GameObject objecttoShow in ObjectsShowInLevel10)
                {
                    objecttoShow.SetActive(true);
                }
            }
            Global.targetKill = 6;

            Global.playerHealthDecRatio = 1f;
        }



        // Runs after all the level values have been written to Global. If no object has this name,
        // the mission objectives are left unchanged.
        GameObject gameOnMenu = GameObject.Find("GameOn(Clone)");
        if (gameOnMenu != null)
        {
            gameOnMenu.GetComponent<MissonObjective>().UpdateMissionObjectives();
        }

        // Only the exact saved string "False" mutes the audio; the default "True" or any other
        // value sets full volume. AudioListener.volume is global, so this setting applies to every
        // sound, including the music from BgSound.
        if (SecurePlayerPrefs.GetString("MusicOn", "True",Global.PASSWORD) == "False")
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }
        BannerAd();

    }

    /// <summary>
    /// Returns false when the current level is in levelInPlayerNotMove and true otherwise. For
    /// example, level 5 is listed, so the result is false. A saved level of 0 is not replaced by
    /// OnEnable and matches no entry, so the result is true.
    /// </summary>
    public bool AllowToMovePlayer()
    {
        for (int i = 0; i < levelInPlayerNotMove.Length; i++)
        {
            if (selectedLevel == levelInPlayerNotMove[i])
            {
                return false;
            }
        }
        return true;
    }


    void BannerAd()
    {
    }

    public GameObject[] scenList;
    public Transform[] scenePosition;
    /// <summary>
    /// Holds the GameOn instance created in OnEnable, parented under parentObject.
    /// </summary>
    GameObject currnetMenus;
    /// <summary>
    /// Until Global.isGameStart is set, each GUI pass draws the tutorial texture across the full
    /// screen with an invisible button of the same size on top. A click or tap anywhere sets the
    /// flag, and from the next pass nothing is drawn.
    /// </summary>
    void OnGUI()
    {
        if (!Global.isGameStart)
        {
            GUI.DrawTexture(rectFullScreen, txtTutorial);
            if (GUI.Button(rectFullScreen, string.Empty, guiEmptyStyle))
            {
                Global.isGameStart = true;
            }
        }
    }
}
