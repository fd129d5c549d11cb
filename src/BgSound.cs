/*
 * Plays background music chosen by the saved level number, then switches to an attack clip once
 * shooting has started. Start picks the clip: levels up to 9 use the first clip, 10 to 25 use the
 * second, and above 25 nothing is started.
 */
using UnityEngine;

public class BgSound : MonoBehaviour {

    public AudioClip[] audioClip;
    public GameObject Player;
    private bool isAttackSoundPlay=false;
    int selectedLevel = 1;
    void Start()
    {
        Player=GameObject.Find("IntaintPlayer(Clone)");
        selectedLevel = SecurePlayerPrefs.GetInt("selectedLevel",  "1",  Global.PASSWORD);
        if (selectedLevel <= 9)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.clip = audioClip[0];
            audio.Play();
        }
        else if (selectedLevel <= 18)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.clip = audioClip[1];
            audio.Play();
        }
        else if (selectedLevel <= 25)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.clip = audioClip[1];
            audio.Play();
        }
    }

    void Update()
    {
        // Global.totalBulletShot is checked every frame. The flag makes the switch to the third
        // clip happen only once, so the clip is not restarted each frame after the first shot.
        if (Global.totalBulletShot >= 1 && isAttackSoundPlay == false)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.clip = audioClip[2];
            audio.Play();
            isAttackSoundPlay = true;
        }
    }
}
