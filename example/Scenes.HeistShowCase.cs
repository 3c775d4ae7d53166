// MainMenuScene's weapon showcase (MainMenuScript.weaponShowCase, after BuildHeistMenu made it),
// opened from each loadout card (WeaponScript.WeaponShowCaseWeaponButton): the camera the player
// drags round the model (MouseOrbitScript), the label that faces that camera (CameraFacingBillboard),
// the info card that slides in and back (TweeningHandler) and its links (HrefManager on a TextPic).
// Names: <Weapon>ViewButton on each card; WeaponShowCasePanel: ShowCaseCamera, ShowCaseModel >
// ShowCaseLabel, ShowCaseDragArea, ShowCaseInfoButton, ShowCaseInfoCard (ShowCaseInfoText with the
// links "rate" and "more", ShowCaseInfoCloseButton), ShowCaseCloseButton.
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Fills in the showcase panel the menu already made: a view button on each loadout card,
        /// an orbiting camera with its model and label, and an info card that slides in. It does
        /// nothing when no MainMenuScript or showcase panel is found.
        /// </summary>
        static partial void BuildHeistShowCase()
        {
            // Scans every object for the first one with a MainMenuScript; FirstOrDefault gives
            // null when none has one, and the next line returns on that.
            MainMenuScript menu = Host.AllObjects().Select(go => go.GetComponent<MainMenuScript>()).FirstOrDefault(m => m != null);
            if (menu == null || menu.weaponShowCase == null) return;
            GameObject panel = menu.weaponShowCase;
            // Passing true also takes inactive cards, so weapons whose cards are hidden now still
            // get a button. Each button's name starts with the weapon's name, e.g. a weapon named
            // "Rocket" gets "RocketViewButton".
            foreach (WeaponScript weapon in menu.GetComponentsInChildren<WeaponScript>(true))
            {
                Build.Tap(weapon.weaponData.weaponName + "ViewButton", weapon.transform, "View", weapon.WeaponShowCaseWeaponButton);
            }

            GameObject model = Build.Node("ShowCaseModel", panel.transform, Vector3.zero);
            GameObject camera = Build.Node("ShowCaseCamera", panel.transform, Vector3.zero);
            Camera lens = camera.AddComponent<Camera>();
            MouseOrbitScript orbit = camera.AddComponent<MouseOrbitScript>();
            orbit.target = model.transform;
            // The camera starts 3 units out, with its distance bounds set one unit either side of
            // that.
            orbit.distance = 3f;
            orbit.minDistance = 2f;
            orbit.maxDistance = 4f;
            // Drags are read from this separate trigger on the panel, not from the camera object.
            orbit.eventTrigger = Build.Add<EventTrigger>("ShowCaseDragArea", panel.transform);
            // The label is a child of the model, 0.5 units above it, and its billboard is given
            // this showcase lens so it turns toward this camera.
            Text label = Build.Text("ShowCaseLabel", model.transform, "Drag to turn");
            label.transform.localPosition = new Vector3(0f, 0.5f, 0f);
            label.gameObject.AddComponent<CameraFacingBillboard>().m_Camera = lens;

            TweeningHandler tweens = panel.AddComponent<TweeningHandler>();
            GameObject card = Build.Go("ShowCaseInfoCard", panel.transform);
            Build.Image("ShowCaseInfoBackground", card.transform);
            // The card starts 800 units to the right; the tween's end value is zero, so playing it
            // forward brings the card in and playing it backward sends it back to 800.
            card.transform.localPosition = new Vector3(800f, 0f, 0f);
            DOTweenAnimation slide = card.AddComponent<DOTweenAnimation>();
            slide.animationType = DOTweenAnimation.AnimationType.LocalMove;
            slide.endValueV3 = Vector3.zero;
            slide.duration = 0.5f;
            // With autoPlay off, the card stays out of view until the info button plays the tween.
            slide.autoPlay = false;
            TextPic info = Build.Add<TextPic>("ShowCaseInfoText", card.transform);
            info.text = "Like this gun? <a href=rate>Rate the game</a> or find <a href=more>more games</a>.";
            HrefManager links = info.gameObject.AddComponent<HrefManager>();
            // Each entry's name matches one href value in the text above, "rate" and "more".
            links.hyperLinkDetails = new List<HyperLinkDetails>
            {
                new HyperLinkDetails { hyperlinkName = "rate", hyperlinkURL = "https://play.google.com/store/apps/details?id=com.example.game" },
                new HyperLinkDetails { hyperlinkName = "more", hyperlinkURL = "https://play.google.com/store/apps/dev?id=0000000000000000001" }
            };
            Build.Tap("ShowCaseInfoButton", panel.transform, "Info", () => tweens.PlayTween(card));
            Build.Tap("ShowCaseInfoCloseButton", card.transform, "Close", () => tweens.PlayBackwardTween(card));
            Build.Tap("ShowCaseCloseButton", panel.transform, "Back", () => panel.SetActive(false));
        }
    }
}
