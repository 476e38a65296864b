/*
 * A component holding the audio settings that PlayerData copies when saving.
 */
using UnityEngine;

public class LoadedData : MonoBehaviour
{
    //Variables
    public bool soundEnabled, musicEnabled;
    public float soundVolume, musicVolume;
    public int end;
}
