using UnityEngine;

/// <summary>
/// The main menu's script, enabled by LoadingBeforeMenu once the loading bar is full; it has no
/// behaviour of its own.
/// </summary>
public class MenuManager : MonoBehaviour
{
}
