using UnityEngine;

/// <summary>
/// The level scene's vehicles; only the one chosen with the vehicle buttons (GamePlay.count) is
/// active.
/// </summary>
public class PlayerActive : MonoBehaviour
{
    public GameObject[] Players;
    public GameObject activeplayer;

    public Transform ActivePlayer()
    {
        for (int i = 0; i < Players.Length; i++)
        {
            Players[i].SetActive(i == GamePlay.count);
        }
        activeplayer = Players[GamePlay.count];
        return activeplayer.transform;
    }
}
