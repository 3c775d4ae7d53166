/*
 * Runs the main menu scene. It loads the saved PlayerData into a static field that the other
 * panels share, then shows either the first-time message or the menu music. It also cycles chapter
 * pages with wrap-around and keeps the gold and silver labels in step with the save. Other scripts
 * reach it through the static instacne and signal it with "ShowCurrency" and "ShowNotEnoughCoins".
 * Purchases and restores go straight to the IAP plugin, and ads show only outside the Windows
 * editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour
{
    public List<GameObject> chapters = new List<GameObject>();
    public GameObject chapterLeftButton;
    public GameObject chapterRightButton;
    public GameObject stagePanel;
    public GameObject weaponUpgradePanel;
    public GameObject weaponShowCase;
    public GameObject landingScreen;
    public GameObject notEnoughCoinPanel;
    public GameObject mainmenuFTUE;
    public GameObject sidePanel;
    public GameObject mainMenumessage;
    public GameObject mainMenuMusic;
    public GameObject dailyRewardpanel;
    public GameObject exitDialog;
    public GameObject exitOfferPanel;
    public Slider[] chapterObjectiveSlider;
    public bool isFTUE;
    public Text chapterNo, chapterName;
    public Text goldCurrencyText;
    public Text silverCurrencyText;
    int chapterIndex;
    public static MainMenuScript instacne;

    public static int curretnPlayingChapterIndex;
    public static PlayerData data;

    UnityAction showCurrencyListener;
    UnityAction notEnoughCoinsListener;
    private void Awake()
    {
        // A missing key reads as 0, so a fresh install starts on the first chapter, labelled
        // "Chapter1".
        chapterIndex = PlayerPrefs.GetInt("UnlockedChapter");

        // Set in Awake so ChaptersManager and IAPMainMenu can reach it from their OnEnable or
        // later calls.
        instacne = this;
        showCurrencyListener = new UnityAction(SetCurrency);
        notEnoughCoinsListener = new UnityAction(ShowNotEnoughCoins);
        chapterNo.text = "Chapter" + (chapterIndex + 1);
    }

    public void ShowConsoliAd(int index)
    {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            Debug.Log("Showing ad on lock and load Screen");
            ConsoliAds.Instance.ShowInterstitial(index);
        }
    }
    private void OnEnable()
    {
        EventManager.StartListening("ShowCurrency", showCurrencyListener);
        EventManager.StartListening("ShowNotEnoughCoins", notEnoughCoinsListener);
    }

    private void OnDisable()
    {
        EventManager.StopListening("ShowCurrency", showCurrencyListener);
        EventManager.StopListening("ShowNotEnoughCoins", notEnoughCoinsListener);
    }

    public void FaceBookLinkShare(string Url) {

        FacebookScript.FacebookLogIn();
        FacebookScript.FacebookShare(Url);
    }
    public void LinkClick(string Url) {

        Application.OpenURL(Url);
    }
    void Start()
    {
        // Assigns the static data that GrenadePurchaseScript and IAPMainMenu work on.
        data = DataManager.Instance.Load();
        // Shows the message when the completion key is missing or zero, or when isFTUE forces it.
        // The daily reward panel is hidden meanwhile.
        if (PlayerPrefs.GetInt("MainMenuFTUCompleted") == 0 || isFTUE)
        {
            mainMenumessage.SetActive(true);
            dailyRewardpanel.SetActive(false);
            StartCoroutine(AddMeesagePanelFunctionaltyCoroutine());
        }
        else
        {
            mainMenuMusic.SetActive(true);
        }
        if (GameManager.isNextButtonClicked)
        {
            // Assumes chapters is not empty; the great-grandparent of the first page is the
            // container that gets shown.
            chapters[0].transform.parent.parent.parent.gameObject.SetActive(true);
            sidePanel.SetActive(true);
            landingScreen.SetActive(false);
        }
        // Called here as well as on the event, so the labels are right from the first frame.
        SetCurrency();
    }
    
    IEnumerator AddMeesagePanelFunctionaltyCoroutine()
    {
        // The dismiss handler is attached only after three seconds, so clicks on the message
        // before then do nothing through this script.
        yield return new WaitForSeconds(3f);
        mainMenumessage.GetComponent<Button>().onClick.AddListener(() => {
            mainmenuFTUE.SetActive(true);
            mainMenumessage.SetActive(false);
            mainMenuMusic.SetActive(true);
        });
    }
    public void LeftRightButton(int value)
    {
        // Wraps to the opposite end instead of taking a remainder. With 3 chapters, index 2 plus 1
        // gives 0 and index 0 minus 1 gives 2, but a step of 5 from 0 also lands on 0.
        chapterIndex += value;
        if (chapterIndex >= chapters.Count)
        {
            chapterIndex = 0;
        }
        else if (chapterIndex < 0)
        {
            chapterIndex = chapters.Count - 1;
        }
        ActivateChapter(chapterIndex);
    }

    void ActivateChapter(int index)
    {
        // Deactivates every page first so only the chosen one stays visible; index must already be
        // in range.
        for (int i = 0; i < chapters.Count; i++)
        {
            chapters[i].SetActive(false);
        }
        chapterNo.text = "Chapter" + (index + 1);


        chapters[index].SetActive(true);
    }


    #region Currency

    public void SetCurrency()
    {
        // Reads the save, so the text shows saved balances rather than unsaved changes to data;
        // data stays the object the panels share.
        PlayerData saved = DataManager.Instance.Load();
        // Concatenating with an empty string turns the number into text, so 1500 becomes "1500".
        goldCurrencyText.text =string.Empty+saved.goldenCoins;
        silverCurrencyText.text =string.Empty+ saved.silverCoins;
    }
    #endregion
    public void InAppButton(string skuId)
    {
        IAPPlugin.BuyProduct(skuId);
    }

    public void Restore()
    {
        IAPPlugin.RestorePurchases();
    }

    private void Update()
    {
        // GetKey is true on every frame the key is held, so closing the offer while Escape is
        // still down reopens it on the next frame.
        if (Input.GetKey(KeyCode.Escape) && !exitOfferPanel.activeSelf)
        {
            exitOfferPanel.SetActive(true);
        }
    }

    public void QuitApplication()
    {
        Application.Quit();
    }
    void ShowNotEnoughCoins()
    {
        notEnoughCoinPanel.SetActive(true);
    }
    void StartMainMenuFTUE()
    {
    }
}
