/*
 * Walks a first-time player through the main menu by laying a highlight image over one button at a
 * time, forwarding taps on the highlight to that button, then queuing the next step. Steps advance
 * on a counter guarded by isClicked, which WaitfornextTask clears after 0.8 seconds, so rapid taps
 * count once. The tour starts only while the PlayerPrefs key MainMenuFTUCompleted is 0, and the
 * first accepted tap already sets it to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MainMenuFTUE : MonoBehaviour
{
    public RectTransform startButton;
    public RectTransform chapterButton;
    public RectTransform storyButton;
    public RectTransform loadOutButton;
    public RectTransform selectWeapon;
    public RectTransform rightButton;
    public RectTransform selectPrimaryWeapon;
    public RectTransform selcetSecondaryWeapon;
    public RectTransform upgrade;
    public RectTransform UpgradeBackpanel;
    public RectTransform UnSelctPrimaryWeapon;
    public RectTransform unSlecleSecondaryWeapon;
    public RectTransform playButton;
    public RectTransform grenadeButton;

    public Image tutorialImage;

    public Text tutorialText;
    public GameObject tutorialPanel;

    /// <summary>
    /// Step number: OnTurorialButtonClick maps 1 to 7 to the chapter, story, loadout, primary,
    /// secondary, grenade and play steps.
    /// </summary>
    int tutorialButtonCounter;

    private bool isClicked;

    Sequence highlightSequence;

    void Start()
    {
        if (PlayerPrefs.GetInt("MainMenuFTUCompleted") == 0)
        {
            StartCoroutine(StartTutorial("Tap to Start", startButton));
        }

       

    }


    /// <summary>
    /// After a half-second delay, it hides the caption, then sizes and places the highlight over
    /// the target. Except for StoryButton, the highlight copies the target's sprite and forwards
    /// clicks to the target. Every step then adds a listener that closes the panel and advances the
    /// counter.
    /// </summary>
    IEnumerator StartTutorial(string tutorialName, RectTransform targetTransform)
    {
        yield return new WaitForSeconds(0.5f);

        tutorialText.gameObject.SetActive(false);
        tutorialText.text = tutorialName;
        tutorialImage.rectTransform.anchoredPosition = targetTransform.position;

        tutorialImage.rectTransform.sizeDelta = targetTransform.sizeDelta;

        

        if (targetTransform.name != "StoryButton")
        {
            targetTransform.GetComponent<Button>().interactable = false;
            // A fresh event that passes the tap on, so the listener added below stays off the target.
            tutorialImage.GetComponent<Button>().onClick = new Button.ButtonClickedEvent();
            tutorialImage.GetComponent<Button>().onClick.AddListener(targetTransform.GetComponent<Button>().onClick.Invoke);
            targetTransform.GetComponent<Button>().interactable = true;
            tutorialImage.sprite = targetTransform.GetComponent<Image>().sprite;
        }

        tutorialImage.GetComponent<Button>().onClick.AddListener(() =>
        {
            tutorialPanel.SetActive(false);
            OnTurorialButtonClick();
        }

       );

        tutorialPanel.SetActive(true);

        

        CreateSequenceTween(tutorialImage.rectTransform, targetTransform, .3f);

        yield return null;
    }

    /// <summary>
    /// Kills the previous highlight sequence, then moves the highlight onto the target, reveals the
    /// caption, settles the scale to 1 and pulses between 1 and 1.2 every 1.2 seconds in a yoyo
    /// loop.
    /// </summary>
    void CreateSequenceTween(Transform t, Transform  toMoveTransform, float timeToComplete)
    {
        // The last step's looping pulse stops, so only this step's sequence scales the highlight.
        if (highlightSequence != null) highlightSequence.Kill();
        Sequence s = DOTween.Sequence();
        highlightSequence = s;

        Vector3 targetPosition = Vector3.zero;


        if (toMoveTransform.GetComponent<UIButtonHandlerScript>())
        {
            targetPosition = toMoveTransform.GetComponent<UIButtonHandlerScript>().targetPosition;

            print(targetPosition);
        }
        s.Append(t.DOMove(toMoveTransform.position, timeToComplete)).AppendCallback(() => ShowTutorialText()).Append(t.DOScale(new Vector3(1f, 1f, 0), 0.3f)).Append(t.DOScale(new Vector3(1.2f, 1.2f, 0f),1.2f).SetLoops(10000, LoopType.Yoyo).SetEase(Ease.Linear)); ;
    }
    void ShowTutorialText()
    {
        tutorialText.gameObject.SetActive(true);
    }
    /// <summary>
    /// Starts the grenade step directly, without touching the step counter.
    /// </summary>
    public void  ShowGrenadeFTUE()
    {
        StartCoroutine(StartTutorial(" Press This Button To Get More Grenades ", grenadeButton));
    }


    /// <summary>
    /// Jumps the tour to step 6 and shows the deselect step. The counter then becomes 7, so the
    /// next accepted tap in OnTurorialButtonClick moves it to 8.
    /// </summary>
    public void UnlockWeaponTutorial()
    {

        if (!isClicked)
        {
            isClicked = true;
            tutorialButtonCounter = 6;
            StartCoroutine(WaitfornextTask());

            if (tutorialButtonCounter == 6)
            {
                StartCoroutine(StartTutorial(" Tap here to DESelect a weapon ", UnSelctPrimaryWeapon));
            }
            else if (tutorialButtonCounter == 7)
            {
                StartCoroutine(StartTutorial(" press Here To upgrade weapon", upgrade));
            }
            else if (tutorialButtonCounter == 8)
            {
                StartCoroutine(StartTutorial(" press Here To go Back to SelectionScreen", UpgradeBackpanel));
            }

            tutorialButtonCounter++;
        }

      
    }
    /// <summary>
    /// Ignores taps during the 0.8-second cooldown. Otherwise the counter goes up by one and picks
    /// the next step; for example, the first tap on Start gives 1 and highlights the chapter
    /// button.
    /// </summary>
    void OnTurorialButtonClick()
    {
        if (!isClicked)
        {
            tutorialButtonCounter++;
            isClicked = true;
            StartCoroutine(WaitfornextTask());
            if (tutorialButtonCounter == 1)
            {
                StartCoroutine(StartTutorial("Tap to see Chapter Progress", chapterButton));
            }
            else if (tutorialButtonCounter == 2)
            {
                StartCoroutine(StartTutorial("Press this to See Stage Objectives", storyButton));
            }
            else if (tutorialButtonCounter == 3)
            {
                StartCoroutine(StartTutorial("Press To enter LoadOut Screen", loadOutButton));
            }
            else if (tutorialButtonCounter == 4)
            {
                StartCoroutine(StartTutorial("Press This To Select Main Weapon", selectPrimaryWeapon));
            }
            else if (tutorialButtonCounter == 5)
            {
                StartCoroutine(StartTutorial("Press This To Select BackUp Weapon", selcetSecondaryWeapon));
            }
            else if (tutorialButtonCounter == 6)
            {
                StartCoroutine(StartTutorial("Tap Here To add Grenades", grenadeButton));
            }
            else if (tutorialButtonCounter == 7)
            {

                StartCoroutine(StartTutorial(" Tap here to Start ", playButton));
            }



           


            // Written on every accepted tap, so leaving after the first step still marks the tour
            // as done.
            PlayerPrefs.SetInt("MainMenuFTUCompleted", 1);
        }
    }

    IEnumerator WaitfornextTask()
    {
        yield return new WaitForSeconds(0.8f);
        isClicked = false;
    }

}
