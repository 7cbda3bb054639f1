/*
 * Records which of four vehicles was picked in the static count (0 to 3), then loads a
 * level-selection scene chosen by ModeSelection.Modes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Static, so the choice outlives the scene change that LevelSelect triggers.
    /// </summary>
    public static int count;

    void Start()
    {
     
    }
    void Update()
    {
       
    }
    public void SelectPlayer1()
    {
        print("aya ha fun ma");
        count = 0;
        print("" + count);
        LevelSelect();
    }
    public void SelectPlayer2()
    {
        print("aya ha fun ma");
        count = 1;
        print("" + count);
        LevelSelect();
    }
    public void SelectPlayer3()
    {
        print("aya ha fun ma");
        count = 2;
        print("" + count);
        LevelSelect();
    }
    public void SelectPlayer4()
    {
        print("aya ha fun ma");
        count = 3;
        print("" + count);
        LevelSelect();
    }
    public void LevelSelect()
    {
        // Modes 1, 2 and 3 each load a different scene; any other value loads nothing.
        if (ModeSelection.Modes == 1)
        {
            SceneManager.LoadScene("LevelSelector"); 
        }
        if (ModeSelection.Modes == 2)
        {
            SceneManager.LoadScene("LevelSelectorOutdoor"); 
        }
        if (ModeSelection.Modes == 3)
        {
            SceneManager.LoadScene("MainScene"); 
        }
    }

}
