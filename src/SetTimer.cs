using UnityEngine;

/// <summary>
/// The level's countdown on each vehicle, enabled by GameManager.InfoOK. When it reaches zero it
/// stops and the level fails.
/// </summary>
public class SetTimer : MonoBehaviour
{
    public float TimerVal;

    void Update()
    {
        if (TimerVal > 0f)
        {
            TimerVal -= Time.deltaTime;
            if (TimerVal <= 0f)
            {
                TimerVal = 0f;
                enabled = false;
                FindObjectOfType<GameManager>().ShowFailedBox();
            }
        }
    }
}
