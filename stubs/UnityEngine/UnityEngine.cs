// Stand-in for the Unity engine, which can't run here: only the members that the scripts in src/
// call. Nothing is drawn or heard; each effect prints one line with the game time instead.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Base of the scene's objects and assets; the name is what the printed lines show.
    /// </summary>
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public void SetActive(bool value)
        {
            Debug.Log(name + (value ? " on" : " off"));
        }
    }

    /// <summary>
    /// A blank placeholder with a name and no sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Object
    {
        private bool muted;
        private float level = 1f;

        public AudioClip clip;

        public bool mute
        {
            get { return muted; }
            set { muted = value; Debug.Log(name + " mute " + value); }
        }

        public float volume
        {
            get { return level; }
            set { level = value; Debug.Log(name + " volume " + value.ToString(CultureInfo.InvariantCulture)); }
        }

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(name + " plays " + (clip == null ? "no clip" : clip.name) + " (mute " + muted
                + ", volume " + level.ToString(CultureInfo.InvariantCulture) + ")");
        }

        public void Stop()
        {
            Debug.Log(name + " stops");
        }
    }

    /// <summary>
    /// A blank placeholder with a name and no frames.
    /// </summary>
    public class AnimationClip : Object
    {
    }

    public class Animation : Object
    {
        public AnimationClip clip;

        public void Play()
        {
            Debug.Log(name + " plays " + (clip == null ? "no clip" : clip.name));
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        /// <summary>
        /// Prints the message on standard output behind the seconds since the scene loaded.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine("[" + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture) + "] " + message);
        }
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d");

        /// <summary>
        /// Raised by Quit; the host ends the program on it.
        /// </summary>
        public static event Action quitting;

        /// <summary>
        /// The folder of the save file, created when missing; a test may point it elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        public static void Quit()
        {
            Debug.Log("quit");
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    // The scripts import this namespace and use nothing from it; a namespace exists only with a type.
    internal static class Namespace
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Raised by LoadScene with the build index; the host loads that scene on it.
        /// </summary>
        public static event Action<int> loading;

        public static void LoadScene(int sceneBuildIndex)
        {
            Debug.Log("load scene " + sceneBuildIndex);
            loading?.Invoke(sceneBuildIndex);
        }
    }
}
