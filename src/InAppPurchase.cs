/*
 * Runs a vehicle shop. The static ID indexes both vehicles and Values, the current vehicle is
 * shown by instantiating its prefab at point, and ownership is stored as a preference named "Car"
 * plus the index, set to 3. The next and previous buttons replace the shown prefab and refresh the
 * lock, buy and select buttons. Buying spends coins through MoneyManagement, and a finished
 * rewarded video adds 500. Selecting an owned vehicle saves CarID and loads levelName
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class InAppPurchase : MonoBehaviour
{

    public GameObject[] vehicles;
    public GameObject nextButton;
    public GameObject BackButton;
    public Transform point;
    public int[] Values;
    public GameObject Lock;
    public GameObject Shop;
    public GameObject Buy;
    /// <summary>
    /// Static, so the last browsed index carries over into the next scene and into the next shop
    /// visit, where Start spawns vehicles[ID].
    /// </summary>
    public static int ID;
    public Text vehiclePriceText;
    public GameObject notEnoughCoinsPanel;
    public GameObject videoNotAvailablePopup;
    public GameObject coinWonPopup;
    public AudioClip clickSound;
    public GameObject selectButtons;
    private MoneyManagement moneyManagement;
    public string levelName = "Day_Scene";
    void Start()
    {



        BackButton.SetActive(false);

        notEnoughCoinsPanel.SetActive(false);
        videoNotAvailablePopup.SetActive(false);
        coinWonPopup.SetActive(false);
        moneyManagement = FindObjectOfType<MoneyManagement>();
        // The first run marks vehicle 0 as owned; storing FirstRun as 3 keeps this from repeating.
        if (PlayerPrefs.GetInt("FirstRun") != 3)
        {
            PlayerPrefs.SetInt("Car0", 3);

            PlayerPrefs.SetInt("FirstRun", 3);
        }
        Instantiate(vehicles[ID], point.position, point.rotation);
        moneyManagement.UpdateDisplay();
        UpdateVehiclePrice();

        UpdateGuiButtons();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            SceneManager.LoadScene("MainMenu");
        }
    }

    public void NextCar()
    {

        // With five vehicles, ID 3 steps to 4 and the next button hides because 4 is the last
        // index; at ID 4 nothing changes.
        if (ID < vehicles.Length - 1)
        {
            ID++;
            BackButton.SetActive(true);
        }
        if (ID == vehicles.Length - 1)
        {
            nextButton.SetActive(false);
        }



        PlayerPrefs.SetInt("CarID", ID);
        // The previous vehicle is found by the Player tag, so each vehicle prefab needs that tag
        // for the old copy to be removed before the new one spawns.
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        ID = PlayerPrefs.GetInt("CarID");
        Instantiate(vehicles[ID], point.position, point.rotation);

        UpdateGuiButtons();
        UpdateVehiclePrice();

    }

    public void PrevCar()

    {

        if (ID > 0)
        {
            ID--;
            nextButton.SetActive(true);
        }



        if (ID == 0)
        {
            BackButton.SetActive(false);
        }





        PlayerPrefs.SetInt("CarID", ID);
        Destroy(GameObject.FindGameObjectWithTag("Player"));
        ID = PlayerPrefs.GetInt("CarID");

        Instantiate(vehicles[ID], point.position, point.rotation);
        UpdateGuiButtons();
        UpdateVehiclePrice();


    }

    public void SelectCar()
    {
        Adsmanager.instance.InappPlay();
        // Only an owned vehicle (preference value 3) starts the game; otherwise the call only
        // reaches Adsmanager.
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {

            PlayerPrefs.SetInt("CarID", ID);
            SceneManager.LoadSceneAsync(levelName);

        }

    }

    public void BuyCar()
    {
        // With a price of 2000 and 2500 coins, the purchase goes ahead and SetMoney receives
        // -2000, the negated price.
        if (Values[ID] <= moneyManagement.GetMoney())
        {
            PlayerPrefs.SetInt("Car" + ID.ToString(), 3);
            moneyManagement.SetMoney(-Values[ID]);
            Lock.SetActive(false);
            Buy.SetActive(false);
            selectButtons.SetActive(true);
            moneyManagement.UpdateDisplay();
            vehiclePriceText.text = "Free";
        }
        else
        {
            notEnoughCoinsPanel.SetActive(true);
        }
    }
    public void UpdateVehiclePrice()
    {
        // Vehicle 0 always shows Free, even before its ownership preference is read.
        if (ID == 0 || PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)

        {

            vehiclePriceText.text = "Free";
        }
        else
        {
            vehiclePriceText.enabled = true;
            vehiclePriceText.text = Values[ID].ToString();

        }
    }

    public void UpdateGuiButtons()
    {
        if (PlayerPrefs.GetInt("Car" + ID.ToString()) == 3)
        {
            Lock.SetActive(false);
            Buy.SetActive(false);
            selectButtons.SetActive(true);
            vehiclePriceText.text = "Free";
        }
        else
        {
            Lock.SetActive(true);
            Buy.SetActive(true);
            selectButtons.SetActive(false);

        }
    }
    public void NotEnoughCoinsPanelOff()
    {
        notEnoughCoinsPanel.SetActive(false);

    }
    public void NotAvailablePopupOff()
    {
        videoNotAvailablePopup.SetActive(false);
        notEnoughCoinsPanel.SetActive(false);
    }

    public void coinWonPopupOff()
    {
        coinWonPopup.SetActive(false);
    }


    // WATCH VIDEO FOR COINS

    public void WatchVideo()
    {


        ShowRewardedAd();

    }
    /// <summary>
    /// Closes the not-enough-coins panel, adds 500 coins through SetMoney, refreshes the display
    /// and shows the reward popup.
    /// </summary>
    public void ifWideoWatched()
    {

        notEnoughCoinsPanel.SetActive(false);
        moneyManagement.SetMoney(500);
        moneyManagement.UpdateDisplay();
        coinWonPopup.SetActive(true);




    }
    public void ifWideoNotWatched()
    {
        videoNotAvailablePopup.SetActive(true);


    }


    public void ShowRewardedAd()
    {

        // If the Unity Ads rewardedVideo placement is not ready, the not-available popup shows at
        // once; otherwise HandleShowResult receives the outcome.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

        }
        else
        {
            ifWideoNotWatched();
        }
    }
    private void HandleShowResult(ShowResult result)
    {
        // Only Finished grants the coins; Skipped and Failed both show the not-available popup.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
               
                ifWideoWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
              
                ifWideoNotWatched();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
               
                ifWideoNotWatched();
                break;
        }
    }
}
