// Plays the Unity engine's part for the scripts in src/, on the stand-in in stubs/UnityEngine:
// loads a scene by its build index, fills its serialized fields with blank objects named after
// them, calls Awake and Start, runs coroutines over game time, and calls the public method of each
// button that the player types, one name a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    //Scenes by build index, as the build settings list them; scene 0, the menu, is not in these scripts
    private static readonly Dictionary<int, Type[]> scenes = new Dictionary<int, Type[]>
    {
        { 1, new[] { typeof(CutSceneGameLogic) } },
        { 2, new[] { typeof(PromGameLogic), typeof(PromOptionsLogic) } },
        { 3, new[] { typeof(AftermathGameLogic) } },
    };

    private static MonoBehaviour[] scripts = new MonoBehaviour[0];
    public static bool quit;

    static Host()
    {
        SceneManager.loading += Load;
        Application.quitting += () => quit = true;
    }

    public static void Main(string[] args)
    {
        Play(args.Length > 0 ? int.Parse(args[0]) : 1, Presses());
    }

    ///<summary>
    ///Loads the scene and runs its time out, then presses each button in turn until the game quits
    ///</summary>
    public static void Play(int buildIndex, IEnumerable<string> buttons)
    {
        Load(buildIndex);
        Run();
        using (IEnumerator<string> button = buttons.GetEnumerator())
        {
            while (!quit && button.MoveNext())
            {
                Press(button.Current);
                Run();
            }
        }
    }

    ///<summary>
    ///Stops the scene before, creates the scene's scripts, fills their fields, then calls Awake and Start
    ///</summary>
    private static void Load(int buildIndex)
    {
        Time.LoadLevel();
        if (!scenes.TryGetValue(buildIndex, out Type[] types))
        {
            Console.WriteLine("Scene " + buildIndex + " is not in these scripts");
            quit = true;
            return;
        }
        scripts = types.Select(type => (MonoBehaviour)Activator.CreateInstance(type)).ToArray();
        foreach (MonoBehaviour script in scripts)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)
                {
                    continue;
                }
                if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
                {
                    UnityEngine.Object sceneObject = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
                    sceneObject.name = field.Name;
                    field.SetValue(script, sceneObject);
                }
                else if (scripts.FirstOrDefault(other => other.GetType() == field.FieldType) is MonoBehaviour other)
                {
                    field.SetValue(script, other);
                }
            }
        }
        Send("Awake");
        Send("Start");
    }

    ///<summary>
    ///Runs game time on until no coroutine waits, or the game quits
    ///</summary>
    private static void Run()
    {
        while (!quit && Time.RunNext())
        {
        }
    }

    ///<summary>
    ///Calls the public method of that name on the scene's scripts, as a button's click does
    ///</summary>
    private static void Press(string button)
    {
        foreach (MonoBehaviour script in scripts)
        {
            MethodInfo method = script.GetType().GetMethod(button, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, null);
                return;
            }
        }
        Console.WriteLine("No button " + button + " in this scene");
    }

    private static void Send(string message)
    {
        foreach (MonoBehaviour script in scripts)
        {
            script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, null);
        }
    }

    private static IEnumerable<string> Presses()
    {
        while (true)
        {
            if (!Console.IsInputRedirected)
            {
                Console.Write("> ");
            }
            string line = Console.ReadLine();
            if (line == null)
            {
                yield break;
            }
            yield return line.Trim();
        }
    }
}
