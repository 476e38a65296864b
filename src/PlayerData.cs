/*
 * A serializable snapshot of the four audio settings, copied from LoadedData so that
 * BinaryFormatter can write it to the save file.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public bool soundEnabled;
    public bool musicEnabled;
    public float soundVolume;
    public float musicVolume;

    public PlayerData(LoadedData loadedData)
    {
        soundEnabled = loadedData.soundEnabled;
        musicEnabled = loadedData.musicEnabled;
        soundVolume = loadedData.soundVolume;
        musicVolume = loadedData.musicVolume;
    }
}
