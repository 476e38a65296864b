/*
 * Holds the prom scene's two AudioSources and every dialogue clip; PromOptionsLogic plays those
 * clips through soundAudSource. On Start the background music begins and the saved volume and mute
 * settings are applied to both sources. SaveSettings writes the current values back through
 * SaveSystem.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PromGameLogic : MonoBehaviour
{
    //Variables
    private bool soundEnabled, musicEnabled;
    private float soundVolume, musicVolume;

    //AudioSources
    [Header("AudioSource")]
    public AudioSource soundAudSource;
    public AudioSource musicAudSource;

    //Audio Clips
    [Header("AudioClips")]
    public AudioClip buttonClick;
    public AudioClip backgroundMusic;
    public AudioClip rob1;
    public AudioClip rob2;
    public AudioClip kyle1;
    public AudioClip kyle2;
    public AudioClip kyle3;
    public AudioClip kyle4;
    public AudioClip will1;
    public AudioClip will2;
    public AudioClip will3v1;
    public AudioClip will3v2;
    public AudioClip will4;
    public AudioClip will5;
    public AudioClip will6;
    public AudioClip brian1;
    public AudioClip brian2;
    public AudioClip ann1;
    public AudioClip ann2;
    public AudioClip ann3;

    //Data
    private LoadedData loadedData = new LoadedData();

    //Game Logic
    private void Start()
    {
        musicAudSource.clip = backgroundMusic;
        musicAudSource.Play();
        // Without a save file, both sources keep their Inspector volume and mute values.
        LoadSettings();
    }

    ///<summary>
    ///Plays button click sound for any button that receives it
    ///</summary>
    public void ButtonClickSound()
    {
        // Unlike the dialogue steps, the click doesn't stop the source first, so it plays over any
        // current line.
        soundAudSource.PlayOneShot(buttonClick);
    }

    ///<summary>
    ///Loads the saved settings of the player data
    ///</summary>
    public void LoadSettings()
    {
        PlayerData data = SaveSystem.LoadPlayer();
        if (data != null)
        {
            soundVolume = data.soundVolume;
            musicVolume = data.musicVolume;
            soundEnabled = data.soundEnabled;
            musicEnabled = data.musicEnabled;
            musicAudSource.volume = musicVolume;
            soundAudSource.volume = soundVolume;
            soundAudSource.mute = !soundEnabled;
            musicAudSource.mute = !musicEnabled;
        }
    }

    private void SaveSettings()
    {
        // Copies the values last read by LoadSettings into loadedData, which SaveSystem.SavePlayer
        // turns into PlayerData.
        loadedData.soundVolume = soundVolume;
        loadedData.musicVolume = musicVolume;
        loadedData.soundEnabled = soundEnabled;
        loadedData.musicEnabled = musicEnabled;
        SaveSystem.SavePlayer(loadedData);
    }

}
