/*
 * Writes and reads the audio settings as a BinaryFormatter file named player.ren in
 * Application.persistentDataPath. SavePlayer copies a LoadedData component into PlayerData and
 * overwrites any existing file. LoadPlayer returns null when the file is missing, and every caller
 * then keeps its current audio settings.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveSystem
{
    public static void SavePlayer(LoadedData loadedData)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/player.ren";
        FileStream stream = new FileStream(path, FileMode.Create);

        PlayerData data = new PlayerData(loadedData);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    public static PlayerData LoadPlayer()
    {
        string path = Application.persistentDataPath + "/player.ren";
        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder accepts only PlayerData, matched by full type name without checking the
            // assembly name. Any other type throws a SerializationException, which propagates out
            // of LoadPlayer.
            formatter.Binder = new PlayerDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            // as gives null instead of throwing if the root object isn't a PlayerData.
            PlayerData data = formatter.Deserialize(stream) as PlayerData;

            return data;
        }
        else
        {
            Debug.Log("Save file not found in " + path);
            return null;
        }
    }

    //Only the save data type may be read back from the save file
    private sealed class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

}
