/*
 * Drives a vehicle selection screen backed by PlayerPrefs. selectedBusNum (1 to 4) chooses which
 * child of buses and busesPreferences is shown, and the keys Bus1 to Bus4 record which vehicles
 * are unlocked. A vehicle unlocks by spending XP against the cost array; a rewarded video adds 300
 * XP, and an in-app purchase unlocks all of them. Awake restores the last selection and Start
 * subscribes to the ad event and shows the balance. The arrow buttons step through vehicles and
 * call CheckForUnlock, which refreshes the view and saves the selection when the vehicle is
 * unlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class TaxiSelectionScript : MonoBehaviour, IGSSInAppPurchases
{
    #region Public Variables

    
    public GameObject buses;
    public GameObject busesPreferences;
    public GameObject rightButton;
    public GameObject leftButton;
    
    int currentLevel;
    int totalLevelsUnlocked;
    int selectedlevel;
    
    public GameObject unlockAllButton;
    public GameObject lockedImg;
    public GameObject Loading;
    public Text XPText;
    public Text costText;

    /// <summary>
    /// Indexed by selectedBusNum - 1, so it needs one entry per vehicle.
    /// </summary>
    public int[] cost;

    
    public GameObject VideoButton;
    public GameObject MM_Sound;
    public GameObject ButtonSound;

    public AudioSource buttonSound;
    public AudioSource navButtonSound;

    /// <summary>
    /// Set only by VideoButtonClicked, so the shared ad event pays out only for videos started from
    /// this screen.
    /// </summary>
    bool isWatchVideoClicked;
    public int selectedBusNum;

    public GameObject SelectButton;

    #endregion

    #region Unity callbacks

    void Awake()
    {

        // The first vehicle is always marked unlocked, so the default selection of 1 is always
        // usable.
        PlayerPrefs.SetInt("Bus1", 1);
        



       selectedBusNum = PlayerPrefs.GetInt("Selected Bus", 1);

        hideAllBuses();
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);

        hideAllPreference();
        busesPreferences.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        Debug.Log("selectedBusNum: " + selectedBusNum);


        // Hides the arrow that would step past either end of the range 1 to 4.
        if (selectedBusNum == 4)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }

        else if (selectedBusNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = false;
        }


        // Bus1 is already set above, so these three keys decide whether everything is owned.
        if (PlayerPrefs.GetInt("Bus3", 0) == 1 && PlayerPrefs.GetInt("Bus2", 0) == 1 && PlayerPrefs.GetInt("Bus4", 0) == 1)
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
        }

    }

    void hideAllBuses()
    {
        for (int j = 0; j < buses.transform.childCount; j++)
        {
            buses.transform.GetChild(j).gameObject.SetActive(false);
        }

        for (int j = 0; j < busesPreferences.transform.childCount; j++)
        {
            busesPreferences.transform.GetChild(j).gameObject.SetActive(false);
        }
    }

    void hideAllPreference()
    {
        for (int j = 0; j < busesPreferences.transform.childCount; j++)
        {
            busesPreferences.transform.GetChild(j).gameObject.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        soundCheck();
        // Removed again in OnDestroy so a destroyed screen no longer receives the static event.
        ConsoliAds.onRewardedVideoAdShownEvent += onRewardedVideoAdShownEvent;
        Debug.Log("in start rewarded video  ");

        currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        totalLevelsUnlocked = PlayerPrefs.GetInt("TotalLevelsUnlocked", 1);


        // With one level unlocked, selectedlevel is 0, so the check in SelectButtonClicked (0 + 1
        // <= 1) passes.
        selectedlevel = totalLevelsUnlocked - 1;

        

        int xp = PlayerPrefs.GetInt("XP", 0);

        // n0 adds group separators and drops decimals; for example, 12500 shows as 12,500 in a
        // culture that uses commas.
        XPText.text = "$ " + xp.ToString("n0");
        ShowSelectedBus();
    }

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= onRewardedVideoAdShownEvent;
    }

    public void VideoButtonClicked()
    {
        buttonSound.Play();

        isWatchVideoClicked = true;

        ConsoliGSSUtills.showRewardedVideo();
        Debug.Log("watch vedio after watching");
    }

    public void onRewardedVideoAdShownEvent()
    {
        if (isWatchVideoClicked)
        {
            int xp = PlayerPrefs.GetInt("XP", 0);
           
            PlayerPrefs.SetInt("XP", xp + 300);
            isWatchVideoClicked = false;
            if (XPText != null)
            {
                // Re-reads the saved total for display. If XPText is null, only a log line is
                // written, and the reward stays saved.
                XPText.text = "$ " + PlayerPrefs.GetInt("XP", 0).ToString("n0");
            }
            else
            {
                Debug.Log("text is null ");
            }
        }
    }

    public void SelectButtonClicked()
    {
        buttonSound.Play();

        if (selectedlevel + 1 <= totalLevelsUnlocked)
        {
            Loading.SetActive(true);
            SceneManager.LoadScene("LevelSelection");
            Debug.Log("bus selcted " + PlayerPrefs.GetInt("Selected Bus", 1));
        }
    }

    public void BackButtonClicked()
    {
        buttonSound.Play();
        SceneManager.LoadScene("TukTukMenu");
        Loading.SetActive(true);

    }

    #endregion

    #region Private Methods

    void ShowSelectedBus()
    {
       
        CheckForUnlock();
    }

    #endregion

    public void LeftNavButton_OnClick()
    {
        navButtonSound.Play();
        // Stepping from 2 to 1 hides the left arrow, and stepping from 4 to 3 shows the right
        // arrow again.
        selectedBusNum--;
        if (selectedBusNum == 1)
            leftButton.GetComponent<Image>().enabled = false;

        if (selectedBusNum == 3)
            rightButton.GetComponent<Image>().enabled = true;

        CheckForUnlock();

    }

    public void RightNavButton_OnClick()
    {
        navButtonSound.Play();
        selectedBusNum++;
        if (selectedBusNum == 4)
            rightButton.GetComponent<Image>().enabled = false;


        if (selectedBusNum == 2)
            leftButton.GetComponent<Image>().enabled = true;

        CheckForUnlock();
    }


    public void UnlockAllBusClick()
    {
        buttonSound.Play();
        handlerIAPItem("com.solrator.immortal.superhero.offroad.city.bus.simulator.unlockall");
    }

    public void PurchaseSuccessful(string Id)
    {
        // Only the unlock-all product id is handled; any other id is ignored.
        if (Id.Equals("com.solrator.immortal.superhero.offroad.city.bus.simulator.unlockall"))
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
            // Writing all four keys makes both Awake's check and CheckForUnlock treat every
            // vehicle as owned.
            PlayerPrefs.SetInt("Bus1", 1);
            PlayerPrefs.SetInt("Bus2", 1);
            PlayerPrefs.SetInt("Bus3", 1);
            PlayerPrefs.SetInt("Bus4", 1);
        }

    }

    public void handlerIAPItem(string id)
    {
        Debug.Log("id: " + id);
        // Passes this object as the IGSSInAppPurchases receiver, whose PurchaseSuccessful,
        // PurchaseCanceled and PurchaseFailed methods this class implements.
        GSSInAppPurchases.PurchaseItem(id, this);
    }

    public void PurchaseCanceled(string sku)
    {

    }

    public void PurchaseFailed(string sku)
    {

    }

    void CheckForUnlock()
    {

        hideAllBuses();
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);

        hideAllPreference();
        busesPreferences.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);

        // A missing key reads as 0, so a vehicle that was never unlocked shows the lock and its
        // price (vehicle 3 uses cost[2]). Because the selection is saved only for unlocked
        // vehicles, previewing a locked one leaves the last owned choice stored.
        if (PlayerPrefs.GetInt("Bus" + selectedBusNum, 0) == 0)
        {
            lockedImg.SetActive(true);
            SelectButton.SetActive(false);
            costText.text = "Use $ " + cost[selectedBusNum - 1].ToString("n0") + " to unlock this Bus";
        }

        else
        {
            lockedImg.SetActive(false);
            SelectButton.SetActive(true);
            costText.text = string.Empty;
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }

    public void BuyButtonClicked()
    {
        buttonSound.Play();
        int xp = PlayerPrefs.GetInt("XP", 0);

        // For example, with 1000 XP and a cost of 800, the balance drops to 200 and the vehicle
        // becomes unlocked and selected. With less XP, nothing changes.
        if (xp >= cost[selectedBusNum - 1])
        {
            xp -= cost[selectedBusNum - 1];
            PlayerPrefs.SetInt("XP", xp);

            XPText.text = "$ " + xp;
            lockedImg.SetActive(false);
            SelectButton.SetActive(true);
            PlayerPrefs.SetInt("Bus" + selectedBusNum, 1);
            PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
        }
    }

    void soundCheck()
    {
        // Music and SFX default to on. Any value other than 0 or 1 leaves the objects as they
        // were.
        if (PlayerPrefs.GetInt("Music", 1) == 0)
        {
            MM_Sound.SetActive(false);
        }

        else if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            MM_Sound.SetActive(true);
        }

        if (PlayerPrefs.GetInt("SFX", 1) == 0)
        {
            ButtonSound.SetActive(false);
        }

        else if (PlayerPrefs.GetInt("SFX", 1) == 1)
        {
            ButtonSound.SetActive(true);
        }
    }
}
