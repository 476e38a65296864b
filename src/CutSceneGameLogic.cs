/*
 * Runs the arrival cutscene on a fixed timer. After loading the saved sound settings it waits half
 * a second, then starts three coroutines side by side: the house fade, the sound effects and the
 * scene change. Measured from Awake, the car sound plays at 0.5 s, the door opens and the house
 * fades in at 7 s, the house fades out at 9 s, the door closes at 9.25 s, and scene 2 loads at
 * 10.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CutSceneGameLogic : MonoBehaviour
{
    //animation components
    [Header("Animations")]
    [SerializeField] private Animation promhouseAnimation;

    //animation clips
    [Header("Animation Clips")]
    [SerializeField] private AnimationClip promHouseFadeIn;
    [SerializeField] private AnimationClip promHouseFadeOut;

    //audioclips
    [Header("Audio Clips")]
    [SerializeField] private AudioClip carIntoDriveway;
    [SerializeField] private AudioClip doorOpening;
    [SerializeField] private AudioClip doorClosing;

    //audio sources
    [Header("Audio Source")]
    [SerializeField] private AudioSource soundAudSource;

    //variables
    [SerializeField] private bool soundEnabled = true;
    [SerializeField] private float soundVolume = 1f;

    //Game Logic
    private void Awake()
    {
        LoadSettings();
                
        StartCoroutine(StartCoroutines());
    }

    ///<summary>
    ///Loads the saved settings of the player data
    ///</summary>
    public void LoadSettings()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        // Without a save file, the source keeps its Inspector mute and volume values.
        if (data != null)
        {
            soundEnabled = data.soundEnabled;
            soundVolume = data.soundVolume;
        
            soundAudSource.mute = !soundEnabled;
            soundAudSource.volume = soundVolume;
        }
    }

    //Coroutines
    IEnumerator PromHouseFadeCoroutine()
    {
        yield return new WaitForSeconds(6.5f);
        promhouseAnimation.clip = promHouseFadeIn;
        promhouseAnimation.Play();
        yield return new WaitForSeconds(2.0f);
        promhouseAnimation.clip = promHouseFadeOut;
        promhouseAnimation.Play();
    }

    IEnumerator SoundEffects()
    {
        soundAudSource.PlayOneShot(carIntoDriveway);
        yield return new WaitForSeconds(6.5f);
        soundAudSource.PlayOneShot(doorOpening);
        yield return new WaitForSeconds(2.25f);
        soundAudSource.PlayOneShot(doorClosing);

    }

    IEnumerator SwitchScene()
    {
        yield return new WaitForSeconds(10.0f);
        // The scene is loaded by build index, so the order in Build Settings decides which scene
        // comes next.
        SceneManager.LoadScene(2);
    }

    IEnumerator StartCoroutines()
    {
        yield return new WaitForSeconds(.5f);
        StartCoroutine(PromHouseFadeCoroutine());
        StartCoroutine(SoundEffects());
        StartCoroutine(SwitchScene());
    }

}
