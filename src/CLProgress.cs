using UnityEngine;

/// <summary>
/// Saves level progress, so that the next run of the level scene starts on the next level.
/// </summary>
public class CLProgress : MonoBehaviour
{
    public void UpdateLevel(string key, int level)
    {
        PlayerPrefs.SetInt(key, level + 1);
    }
}
