/*
 * Checks the save round trip through player.ren in the empty save folder that GameTest gives each
 * test. Settings written by SavePlayer read back equal, a missing file loads as null, and a file
 * holding a serialized object of another type makes LoadPlayer throw SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveSystemTests : GameTest
{
    /// <summary>
    /// A type unlike the save data, written into player.ren only so that LoadPlayer meets a file it
    /// must refuse.
    /// </summary>
    [Serializable]
    public class OtherSave
    {
        public int end = 3;
    }

    [Fact]
    public void SavedSettingsAreLoadedBackFromPlayerRen()
    {
        SaveSystem.SavePlayer(new LoadedData { soundEnabled = false, musicEnabled = true, soundVolume = 0.25f, musicVolume = 0.75f, end = 4 });

        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "player.ren")));
        PlayerData data = SaveSystem.LoadPlayer();
        Assert.False(data.soundEnabled);
        Assert.True(data.musicEnabled);
        Assert.Equal(0.25f, data.soundVolume);
        Assert.Equal(0.75f, data.musicVolume);
    }

    [Fact]
    public void NoSaveFileLoadsNull()
    {
        Assert.Null(SaveSystem.LoadPlayer());
    }

    [Fact]
    public void SaveFileHoldingAnotherTypeIsRefused()
    {
        using (FileStream stream = new FileStream(Path.Combine(Application.persistentDataPath, "player.ren"), FileMode.Create))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(stream, new OtherSave());
#pragma warning restore SYSLIB0011
        }

        Assert.Throws<SerializationException>(() => SaveSystem.LoadPlayer());
    }
}
