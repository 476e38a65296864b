using UnityEngine;

/// <summary>
/// Static fields carry the choices from the prom scene to the aftermath scene; they are not saved
/// and reset only when the app restarts.
/// </summary>
public class EndChoice : MonoBehaviour
{
    //This is to choose end
    public static int endChoice = 5;
    /// <summary>
    /// Left at 0 if no Brian option is chosen, which the aftermath scene treats like 2.
    /// </summary>
    public static int brianChoice;
}
