using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

namespace Game.Tests
{
    public class J19_SmallUiTests : GameTest
    {
        [Fact]
        public void J19_SmallUi()
        {
            // Typed-out text: the first run's story dialog, after the 3 s intro video.
            FirstTimeUserExperienceScript.isFtue = false; // a fresh launch
            Load("GamePlaySceneFTUE");
            Do("wait 4.5");
            Text story = Find<Text>("FtueDialogText");
            Assert.InRange(story.text.Length, 1, 20);
            Do("wait 3");
            Assert.Equal("The crew is in. Hold the vault, take the money, get out.", story.text);

            // The weapon showcase from a loadout card.
            PlayerPrefs.SetInt("MainMenuFTUCompleted", 1);
            Load("MainMenuScene");
            Do("tap StartButton");
            Do("tap LoadOutButton");
            Do("tap AK47ViewButton");
            Assert.True(Shown("WeaponShowCasePanel"));

            // Dragging turns the camera round the model; the label keeps facing it.
            Transform camera = Find("ShowCaseCamera").transform;
            EventTrigger area = Find<EventTrigger>("ShowCaseDragArea");
            area.OnDrag(new PointerEventData());
            Host.SetAxis("Mouse X", 1);
            Host.RunFrames(3);
            Host.SetAxis("Mouse X", 0);
            area.OnEndDrag(new PointerEventData());
            Do("wait 0.1");
            Assert.Equal(15f, camera.eulerAngles.y, 2);
            Assert.Equal(3f, Vector3.Distance(camera.position, Find("ShowCaseModel").transform.position), 3);
            Assert.True(Quaternion.Angle(camera.rotation, Find("ShowCaseLabel").transform.rotation) < 0.5f);

            // The info card slides in and back.
            Transform card = Find("ShowCaseInfoCard").transform;
            Do("tap ShowCaseInfoButton");
            Do("wait 0.6");
            Assert.Equal(Vector3.zero, card.localPosition);
            Do("tap ShowCaseInfoCloseButton");
            Do("wait 0.6");
            Assert.Equal(800f, card.localPosition.x, 2);

            // A link in its text opens its address, also once the showcase is closed and opened again.
            Do("tap ShowCaseCloseButton");
            Do("tap AK47ViewButton");
            string output = Printed(() => Find<TextPic>("ShowCaseInfoText").onHrefClick.Invoke("more"));
            Assert.Contains("Application.OpenURL: https://play.google.com/store/apps/dev?id=0000000000000000001", output);
            Assert.Empty(Host.Errors);
        }
    }
}
