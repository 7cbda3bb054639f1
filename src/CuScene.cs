using UnityEngine;

/// <summary>
/// Holds the objects of the cutscene that opens level 4.
/// </summary>
public class CuScene : MonoBehaviour
{
    public GameObject[] CutSceneData;
}
