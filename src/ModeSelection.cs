using UnityEngine;

/// <summary>
/// Mode buttons. The chosen mode is kept in the static Modes, which GamePlay reads.
/// </summary>
public class ModeSelection : MonoBehaviour
{
    public static int Modes;

    public void SelectMode(int mode)
    {
        Modes = mode;
    }
}
