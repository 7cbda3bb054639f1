using UnityEngine;

/// <summary>
/// Found by GameManager at the start of a level; it has no behaviour of its own.
/// </summary>
public class TriggerScript : MonoBehaviour
{
}
