/*
 * Runs one truck-driving level chosen by the level index saved under the "Level" preference. Start
 * reads that index, activates the matching level object, moves the player vehicle and a parking
 * target to that level's markers, and tunes camera distance and speed limits. Play then waits on
 * the info box until InfoOK enables the HUD and starts the level's SetTimer countdown. The pause,
 * skip, failure and success panels share one pattern: hide the button canvas, disable the RCC
 * canvas, freeze the player's Rigidbody and disable the timer. Resume undoes that pattern.
 * Completion goes through Adsmanager and CLProgress, and the remaining methods handle scene
 * changes, the horn and the choice among three steering modes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class GameManager : MonoBehaviour {
    TriggerScript TS;
   /// <summary>
   /// Current level index. Every branch below covers 0 to 9; any other value matches no branch, so
   /// no level is activated, no timer is started and LevelComplete does nothing.
   /// </summary>
   public int ID;
   /// <summary>
   /// Total score as read in Start. ShowSuccessBox saves this value plus 500 but never changes this
   /// field.
   /// </summary>
   public int T_Score;
    /// <summary>
    /// One root object per level, indexed by ID. Start deactivates all of them before LoadLevel
    /// activates exactly one.
    /// </summary>
    public GameObject[] Levels;
    public Transform Player;
    /// <summary>
    /// Spawn markers are indexed directly by ID, so levels 0 to 9 need ten entries.
    /// </summary>
    public Transform[] PlayerSpawnPosition;
    /// <summary>
    /// Only ParkingObj[0] and ParkingObj[1] are used. Each level moves one of them onto a
    /// ParkingPosition marker, and some markers are shared by several levels.
    /// </summary>
    public Transform[] ParkingObj;
    public GameObject[] Parking;
    public GameObject[] ParkingPosition;
    public GameObject[] LevelStartParticle;
    public GameObject Outside;
    public GameObject Inside;
    public GameObject SuccessParticle;
    public GameObject RikshwaDriver;
    public Camera[] RotateCamera;
    public GameObject RCCCamera;
    public Image ParkingFill;
    public Image SuccessBox;
    public Image FailedBox;
    public Image PauseBox;
    public Image SkipBox;
    public Image RateBox;
    public Image InfoBox;
    public Image RccControlspopup;
    public Text InfoText;
    public Text HealthText;
    public Text ScoreText;
    /// <summary>
    /// Preference key for the current level index. LevelUP passes the same key to
    /// CLProgress.UpdateLevel.
    /// </summary>
    string key = "Level";
    int ID1 = 10;
    string key1 = "Level1";
    public Canvas RCCCanvas;
    public Button levelup;
    public Button[] ControlsButto;
    public bool stopbool = true;
    public Image HealthPanel;
    public Canvas ButonsCanvas;
    /// <summary>
    /// Set to 5 in Start. Update shows the failed box once this reads 0 while LowHealth is set.
    /// </summary>
    public int PlayerHealth;
    public bool LowHealth;
    /// <summary>
    /// False from Start until ShowSuccessBox sets it.
    /// </summary>
    public bool successbool;
    public AudioClip HornSound;
    public Material[] PlayerMaterial;


    void Start() {
        successbool = false;
        TS = FindObjectOfType<TriggerScript>();
        
        // Time scale is global and persists across scene loads. ShowRccControls sets it to 0, so
        // it is forced back to 1 here before play begins.
        Time.timeScale = 1f;
        ID = PlayerPrefs.GetInt(key);
        ID1 = PlayerPrefs.GetInt(key1);
        // Player must be resolved before the camera assignment, LoadLevel and PlayerPosiTion,
        // because all three dereference it.
        Player = this.GetComponent<PlayerActive>().ActivePlayer();
        PlayerHealth = 5;
        // Every level root is switched off so that only the one LoadLevel enables stays active.
        for (int i = 0; i < Levels.Length; i++)
        {

           
            Levels[i].gameObject.SetActive(false);
        }
        // The RCC camera follows whichever vehicle PlayerActive returned.
        RCCCamera.GetComponent<RCC_Camera>().playerCar = Player;
           
              LoadLevel();
        PlayerPosiTion();
        T_Score = PlayerPrefs.GetInt("TotalScore");
          // Level 4 starts with the CuScene component and its first two cutscene objects instead
          // of the info box. Every other level shows the info box and keeps both canvases hidden
          // until InfoOK.
          if (ID == 4) {
            GetComponent<CuScene>().enabled = true;
            GetComponent<CuScene>().CutSceneData[0].gameObject.SetActive(true);
            GetComponent<CuScene>().CutSceneData[1].gameObject.SetActive(true);
        }
        else
        {
            ShowInfoBox();
            HideCanvas();
            RCCCanvas.enabled = false;

        }
    

        // Shows the score read in Start; a success save later in this scene does not update this
        // text.
        ScoreText.text =T_Score.ToString();
    }

    void Update() {
        // GetKey is true on every frame the key is held, so Pause runs repeatedly; each call
        // re-applies the same panel, canvas, constraint and timer state.
        if (Input.GetKey(KeyCode.Escape))
        {

            Pause();
        }
        // LowHealth is cleared before the box is shown, so this fires once. With PlayerHealth
        // still at 0, the check stays false until LowHealth is set again.
        if (LowHealth == true && PlayerHealth == 0)
        {
           
            LowHealth = false;
            ShowFailedBox();
        }
      

    }

    /// <summary>
    /// Picks one of five Adsmanager calls, cycling every five levels: Add(ID mod 5 + 1). For
    /// example, ID 0 and ID 5 call Add1, ID 3 and ID 8 call Add4, and ID 9 calls Add5. Each matched
    /// branch then calls LevelUP; an ID outside 0 to 9 triggers neither.
    /// </summary>
    public void LevelComplete()
    {


        //1
        if (ID == 0)
        {

            Adsmanager.instance.Add1();
            LevelUP();
        }
        //2
        if (ID == 1)
        {

            Adsmanager.instance.Add2();
            LevelUP();
        }
        //3
        if (ID == 2)
        {

            Adsmanager.instance.Add3();
            LevelUP();
        }
        //4
        if (ID == 3)
        {


            Adsmanager.instance.Add4();
            LevelUP();
        }
       
        if (ID == 4)
        {


            Adsmanager.instance.Add5();
            LevelUP();
        }
        //1
        if (ID == 5)
        {

            Adsmanager.instance.Add1();
            LevelUP();
        }
        //2
        if (ID == 6)
        {


            Adsmanager.instance.Add2();
            LevelUP();
        }
        //3
        if (ID == 7)
        {

            Adsmanager.instance.Add3();
            LevelUP();
        }
        //4
        if (ID == 8)
        {

            Adsmanager.instance.Add4();
            LevelUP();
        }
        // 5
        if (ID == 9)
        {

            Adsmanager.instance.Add5();
            LevelUP();
        }
    }




    public void LevelUP()
    {
        // Progress bookkeeping belongs to CLProgress on the same object; this passes only the
        // preference key and the index of the level just played.
        this.GetComponent<CLProgress>().UpdateLevel(key, ID);


    }

    /// <summary>
    /// Copies position and rotation from the spawn marker for this ID to the player, then moves one
    /// parking object onto a chosen marker. Levels 0, 2 and 4 use ParkingObj[0]; levels 1, 3 and 5
    /// to 8 use ParkingObj[1]. Markers are reused: ID 6 sends ParkingObj[1] to marker 3, ID 7 to
    /// marker 1 and ID 8 to marker 5. ID 9 moves only the player.
    /// </summary>
    public void PlayerPosiTion() {
       
        if(ID == 0)
        {
            Player.transform.position = PlayerSpawnPosition[0].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[0].transform.rotation;
            ParkingObj[0].position = ParkingPosition[0].transform.position;
            ParkingObj[0].rotation = ParkingPosition[0].transform.rotation;



        }
        if (ID == 1)
        {
            Player.transform.position = PlayerSpawnPosition[1].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[1].transform.rotation;
           
            ParkingObj[1].position = ParkingPosition[1].transform.position;
            ParkingObj[1].rotation = ParkingPosition[1].transform.rotation;


        }
        if (ID == 2)
        {
            Player.transform.position = PlayerSpawnPosition[2].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[2].transform.rotation;
            ParkingObj[0].position = ParkingPosition[2].transform.position;
            ParkingObj[0].rotation = ParkingPosition[2].transform.rotation;



        }
        if (ID ==3)
        {
            Player.transform.position = PlayerSpawnPosition[3].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[3].transform.rotation;
            ParkingObj[1].position = ParkingPosition[3].transform.position;
            ParkingObj[1].rotation = ParkingPosition[3].transform.rotation;

          

        }
        if (ID == 4)
        {
            Player.transform.position = PlayerSpawnPosition[4].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[4].transform.rotation;
            ParkingObj[0].position = ParkingPosition[4].transform.position;
            ParkingObj[0].rotation = ParkingPosition[4].transform.rotation;



        }
        if (ID == 5)
        {
            Player.transform.position = PlayerSpawnPosition[5].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[5].transform.rotation;
            ParkingObj[1].position = ParkingPosition[5].transform.position;
            ParkingObj[1].rotation = ParkingPosition[5].transform.rotation;



        }
        if (ID == 6)
        {
            Player.transform.position = PlayerSpawnPosition[6].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[6].transform.rotation;
            ParkingObj[1].position = ParkingPosition[3].transform.position;
            ParkingObj[1].rotation = ParkingPosition[3].transform.rotation;



        }
        if (ID ==7)
        {
            Player.transform.position = PlayerSpawnPosition[7].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[7].transform.rotation;
            ParkingObj[1].position = ParkingPosition[1].transform.position;
            ParkingObj[1].rotation = ParkingPosition[1].transform.rotation;

           

        }
        if (ID ==8)
        {
            Player.transform.position = PlayerSpawnPosition[8].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[8].transform.rotation;
            ParkingObj[1].position = ParkingPosition[5].transform.position;
            ParkingObj[1].rotation = ParkingPosition[5].transform.rotation;



        }
        if (ID == 9)
        {
            Player.transform.position = PlayerSpawnPosition[9].transform.position;
            Player.transform.rotation = PlayerSpawnPosition[9].transform.rotation;
        }


    }

    /// <summary>
    /// Enables the level root and sets the instruction text shown in the info box. Levels 0 and 2
    /// activate ParkingObj[0]; levels 1, 3 and 5 to 8 activate ParkingObj[1]; levels 4 and 9
    /// activate neither.
    /// </summary>
    public void LoadLevel() {
        if (ID == 0)
        {
         
            Levels[0].gameObject.SetActive(true);
            ParkingObj[0].gameObject.SetActive(true);

           
            InfoText.text = "Reach the Parking point and attach the wood trailer with truck";

            // Levels 0, 2 and 4 use a camera distance of 10 and height of 4, with maxspeed 100 and
            // maxEngineRPM 2000. Levels 1 and 7 use 14, 6, 120 and 4000. All other levels leave
            // these component values as they are.
            Player.GetComponent<RCC_CameraConfig>().distance = 10f;
            Player.GetComponent<RCC_CameraConfig>().height = 4f;
            Player.GetComponent<RCC_CarControllerV3>().maxspeed = 100;
            Player.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 2000;
        }
        if (ID == 1)
        {
         
            Levels[1].gameObject.SetActive(true);
            ParkingObj[1].gameObject.SetActive(true);
           
            InfoText.text = "Take the Wood Trailer to the destination within given time"; 
            Player.GetComponent<RCC_CameraConfig>().distance = 14f;
            Player.GetComponent<RCC_CameraConfig>().height = 6f;
            Player.GetComponent<RCC_CarControllerV3>().maxspeed = 120;
            Player.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 4000;
        }
        if (ID ==2)
        {
         
            Levels[2].gameObject.SetActive(true);
           
            InfoText.text = "Reach the point and atach the Oil Tanker"; 
            ParkingObj[0].gameObject.SetActive(true);
            Player.GetComponent<RCC_CameraConfig>().distance = 10f;
            Player.GetComponent<RCC_CameraConfig>().height = 4f;
            Player.GetComponent<RCC_CarControllerV3>().maxspeed = 100;
            Player.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 2000;

        }
        if (ID == 3)  
        {


            Levels[3].gameObject.SetActive(true);
            
            InfoText.text = "Drive Carefully and take the Oil Tanker"; 
            ParkingObj[1].gameObject.SetActive(true);
        }
        if (ID == 4)
        {
            Levels[4].gameObject.SetActive(true);
            
            InfoText.text = "Atach the Cargo Box From Accident place";
            Player.GetComponent<RCC_CameraConfig>().distance = 10f;
            Player.GetComponent<RCC_CameraConfig>().height = 4f;
            Player.GetComponent<RCC_CarControllerV3>().maxspeed = 100;
            Player.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 2000;
        }
        if (ID == 5)
        {
            Levels[5].gameObject.SetActive(true);
           
            InfoText.text = "Take the Cargo Box to the Destination within given time";
            ParkingObj[1].gameObject.SetActive(true);

        }
        if (ID == 6)
        {
            Levels[6].gameObject.SetActive(true);
            
            InfoText.text = "Drive Carefully and take the Oil Tanker to the destination";
            ParkingObj[1].gameObject.SetActive(true);
           
        }
        if (ID == 7)
        {
            Levels[7].gameObject.SetActive(true);
            ParkingObj[1].gameObject.SetActive(true);
           
            InfoText.text = "Take the Wood Trailer to the destination within given time";
            Player.GetComponent<RCC_CameraConfig>().distance = 14f;
            Player.GetComponent<RCC_CameraConfig>().height = 6f;
            Player.GetComponent<RCC_CarControllerV3>().maxspeed = 120;
            Player.GetComponent<RCC_CarControllerV3>().maxEngineRPM = 4000;

        }
        if (ID == 8)
        {
            Levels[8].gameObject.SetActive(true);
           
            InfoText.text = "Take the Cargo Box to the Destination within given time";
            ParkingObj[1].gameObject.SetActive(true);

        }
        if (ID == 9)
        {
            Levels[9].gameObject.SetActive(true);
            
            InfoText.text = "This is Your Free Level Just Enjoy the Drive";


        }








    }
    /// <summary>
    /// Turns on the active player's first child object, turns off the RCC camera and hides the
    /// button canvas. OffSuccessCam reverses the two camera changes but leaves the canvas hidden.
    /// </summary>
    public void OnSuccessCam()
    {
        this.GetComponent<PlayerActive>().activeplayer.transform.GetChild(0).gameObject.SetActive(true);  
        RCCCamera.gameObject.SetActive(false);
       
        HideCanvas();
    }
    public void OffSuccessCam()
    {
        this.GetComponent<PlayerActive>().activeplayer.transform.GetChild(0).gameObject.SetActive(false);
        RCCCamera.gameObject.SetActive(true);
    }


    /// <summary>
    /// Applies the shared freeze behind the success panel and saves the reward.
    /// </summary>
    public void ShowSuccessBox()
    {
        successbool = true;
        SuccessBox.gameObject.SetActive(true);
        HideCanvas();
        RCCCanvas.enabled = false;
        FreezPlayer();
        // Disabling SetTimer stops its Update from running while the panel is open.
        Player.gameObject.GetComponent<SetTimer>().enabled = false;
        // With T_Score at 1200 this stores 1700. Because T_Score is not changed, calling this
        // twice in one scene still stores 1700.
        PlayerPrefs.SetInt("TotalScore", T_Score + 500);

    }

    /// <summary>
    /// Same freeze sequence as ShowSuccessBox, but no score is saved.
    /// </summary>
    public void ShowFailedBox()
    {

        FailedBox.gameObject.SetActive(true);

        HideCanvas();
        RCCCanvas.enabled = false;
        FreezPlayer();
        Player.gameObject.GetComponent<SetTimer>().enabled = false;

    }

    public void ShowInfoBox()
    {

        InfoBox.gameObject.SetActive(true);

    }
    public void HideInfoBox()
    {

        InfoBox.gameObject.SetActive(false);

    }

    /// <summary>
    /// Both branches load LevelSelector; only finishing level 9 also stores Unlocked as 1.
    /// LoadScene completes later, so the preference write after it still runs. A negative ID skips
    /// the scene change but still notifies Adsmanager.
    /// </summary>
    public void SuccessNext()
    {
        Adsmanager.instance.SuccessNext();
        if (ID >= 0)
        {
            if (ID == 9)
            {
                SceneManager.LoadScene("LevelSelector"); 
                PlayerPrefs.SetInt("Unlocked", 1);
            }
            else
            {
                SceneManager.LoadScene("LevelSelector"); 
            }
        }
    }
    
    
    /// <summary>
    /// PlayOneShot at volume 0.8 lets repeated presses overlap instead of cutting each other off.
    /// </summary>
    public void HornPlay()
    {
        this.GetComponent<AudioSource>().PlayOneShot(HornSound,0.8f);

    }

    /// <summary>
    /// Closes the info box, shows the HUD and starts the countdown for the level. Levels 0, 1 and 3
    /// get 180, level 2 gets 220, levels 4 to 7 get 200 and level 8 gets 230. Level 9 gets no
    /// timer, which matches its free-drive instruction text.
    /// </summary>
    public void InfoOK()
    {
        Adsmanager.instance.StartOk(); 
        HideInfoBox();
        RCCCanvas.enabled = true;
        ShowCanvas();
       
        if(ID == 0)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 180;

        }
        else if (ID == 1)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 180;
        }
        else if (ID == 2)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 220;
        }
        else if (ID == 3)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 180;
        }
        else if (ID == 4)
        { 

            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 200;

        }
        else if (ID == 5)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 200;

        }
        else if (ID == 6)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 200;

        }
        else if (ID == 7)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 200;

        }
        else if (ID ==8)
        {
            Player.GetComponent<SetTimer>().enabled = true;
            Player.GetComponent<SetTimer>().TimerVal = 230;

        }

    }

    /// <summary>
    /// Notifies Adsmanager before loading MainMenu.
    /// </summary>
    public void Home()
    {
        Adsmanager.instance.Home();
        SceneManager.LoadScene("MainMenu");


    }

    /// <summary>
    /// Shows the pause panel and applies the shared freeze: button canvas off, RCC canvas off,
    /// Rigidbody fully constrained and timer disabled. Time scale is left unchanged.
    /// </summary>
    public void Pause() {
        PauseBox.gameObject.SetActive(true);

        HideCanvas();    
        RCCCanvas.enabled = false;
        FreezPlayer();

        Player.gameObject.GetComponent<SetTimer>().enabled = false;
    }

    /// <summary>
    /// Reverses Pause, clears all Rigidbody constraints to None and forces time scale back to 1.
    /// </summary>
    public void Resume()
    {
        PauseBox.gameObject.SetActive(false);



        ShowCanvas();
        RCCCanvas.enabled = true;
        UnFreezPlayer();

        Player.gameObject.GetComponent<SetTimer>().enabled = true;
        Time.timeScale = 1f;
    }



    public void Restart()
    {
        // Notifies Adsmanager, then loads the scene named auto_tracks.
        Adsmanager.instance.Restart();
        Application.LoadLevel("auto_tracks");

    }
    
    /// <summary>
    /// Hides the failed panel only when its Image component is enabled, then shows the skip panel
    /// with the shared freeze applied.
    /// </summary>
    public void SkipWindow()
    {
        if (FailedBox.enabled == true)
        {
            FailedBox.gameObject.SetActive(false);
        }

        SkipBox.gameObject.SetActive(true);

        HideCanvas();   
        RCCCanvas.enabled = false;
        FreezPlayer();

        Player.gameObject.GetComponent<SetTimer>().enabled = false;
    }

    public void SkipYes()
    {
        SkipBox.gameObject.SetActive(false);



    }
    /// <summary>
    /// Declining the skip returns to the failed panel, which applies the freeze again.
    /// </summary>
    public void SkipNO()
    {
        SkipBox.gameObject.SetActive(false);

        ShowFailedBox();
    }

    /// <summary>
    /// Opens the store page built from Constants.GAME_BUNDLE_ID, then closes the rate prompt.
    /// </summary>
    public void RateUs() {


        Application.OpenURL("market://details?id=" + Constants.GAME_BUNDLE_ID);

        RateBox.gameObject.SetActive(false);

    }

    public void NoRate() {
        RateBox.gameObject.SetActive(false);



    }


    // GUI FUNCTION

    public void HideCanvas()
    {

        ButonsCanvas.gameObject.SetActive(false);

    }
    public void ShowCanvas()
    {



        ButonsCanvas.gameObject.SetActive(true);

    }
    /// <summary>
    /// Hides the parking fill image and the RCC canvas. ShowGameGUI re-enables only the canvas, so
    /// the fill image stays hidden.
    /// </summary>
    public void HideGameGUI()
    {
        ParkingFill.gameObject.SetActive(false);

        RCCCanvas.enabled = false;

       
    }
    public void ShowGameGUI()
    { 
        RCCCanvas.enabled = true;
      


    }

    public void FreezPlayer()
    {
        // FreezeAll locks every position and rotation axis, so the vehicle stays put while a panel
        // is open.
        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;


    }
    public void UnFreezPlayer()
    {
        Player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;


    }

    /// <summary>
    /// A time scale of 0 halts physics and time-scaled updates while the three steering choices are
    /// shown. Each choice method ends in HideRccControls, which restores the time scale to 1.
    /// </summary>
    public void ShowRccControls()
    {
        ControlsButto[0].gameObject.SetActive(true);
        ControlsButto[1].gameObject.SetActive(true);
        ControlsButto[2].gameObject.SetActive(true);
        RccControlspopup.gameObject.SetActive(true);
        Time.timeScale = 0f;
    }
    public void HideRccControls()
    {
        ControlsButto[0].gameObject.SetActive(false);
        ControlsButto[1].gameObject.SetActive(false);
        ControlsButto[2].gameObject.SetActive(false);
        RccControlspopup.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }
    public void SteeringControls()
    {
        // Steering wheel on, tilt off.
        RCC_Settings.Instance.useSteeringWheelForSteering = true;      //SteeringControl
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        HideRccControls();

    }
    public void LeftRightControls()
    {
        // With both flags off, the remaining left/right steering mode is selected.
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        HideRccControls();
    }
    public void TiltControls()
    {
        // Tilt on, steering wheel off.
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        RCC_Settings.Instance.useAccelerometerForSteering = true; //TiltControl
        HideRccControls();
    }
    /// <summary>
    /// Waits two seconds of scaled time and does nothing else.
    /// </summary>
    IEnumerator StartOk()
    {
      
        yield return new WaitForSeconds(2);
        
    }
    /// <summary>
    /// Opens an external store listing.
    /// </summary>
    public void WingsPromo()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroad.rickshaw.driving");
    }
}
