// GamePlayScene's heist half (build index 3, before the LorneVex gameplay managers) and
// GamePlaySceneFTUE (build index 1): the heist level as its scene file holds it.
// HeistManager with the level prefabs (LevelManager: spawn points, waypoints, door, safe, drill,
// loot, van, safe camera, AI settings) and the actors of HeistActors; GameManager with its HUD and
// dialogs; DamageIndicator and the older armour-and-health bars; the event bus; rewarded videos;
// in GamePlayScene the energy timer (EnergyTimeController).
// The FTUE scene holds chapter 0's first level and FirstTimeUserExperienceScript with its panels.
// Names: InformationPanel (tap to close, 2 s after it opens), TimerPanel, HealthPanel,
// SafeOpenDialog (SafeOkButton), LevelCompleteDialog (CompleteNextButton, CompleteRestartButton,
// CompleteMenuButton, DoubleCoinsButton), LevelFailedDialog (ReviveButton, FailedRestartButton,
// FailedMenuButton), NotEnoughEnergyDialog (EnergyVideoButton, EnergyDialogCloseButton),
// PausePanel/PauseDialog (PauseButton, PauseResumeButton,
// PauseRestartButton, PauseMenuButton), RefillAmmoPanel (AmmoButton, RefillSilverButton,
// RefillVideoButton, RefillCloseButton), NotEnoughCoinsPanel, EnjoyingPanel (RateUsButton),
// TestRewardedButton, controls Joystick, FireButton, ReloadButton, AimButton, SwitchGunButton,
// GrenadeButton; level objects Door, Safe, Drill, Loot, Van.
// FTUE: VideoPanel (SkipButton), FtueDialogPanel (FtueStartButton), FtueIndicatorPanel,
// FtueLevelFailedPanel (FtueRetryButton).
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Serves as GamePlayScene's heist half; the whole build is shared with the FTUE scene and
        /// differs only by the flag passed here.
        /// </summary>
        static partial void BuildHeistLevel()
        {
            HeistLevelScene(false);
        }

        /// <summary>
        /// Serves as the FTUE scene's build; passing true gives one chapter with one stage, a
        /// longer level time, Foxman in each level and the tutorial script instead of the energy
        /// timer.
        /// </summary>
        static partial void BuildGamePlayFtue()
        {
            HeistLevelScene(true);
        }

        /// <summary>
        /// Builds the scene top-down. The canvas and GameManager come first because the chapter
        /// loop reads gm.chapterData. Then comes HeistManager with its actor prefabs and one level
        /// prefab per chapter and stage. The damage feedback follows, and last the part that
        /// differs by scene: the tutorial for the FTUE, the energy timer otherwise.
        /// </summary>
        static void HeistLevelScene(bool ftue)
        {
            HeistServices(false);
            new GameObject("EventManager").AddComponent<EventManager>();
            Transform canvas = Build.Go("HeistCanvas").transform;
            Transform controls;
            // The controls transform is handed out so that HeistFtue can hide the touch controls
            // and reach each one by child index.
            GameManager gm = HeistGameManager(canvas, out controls);

            // Made before the FTUE script, so that its Start (which starts the guided run) finds the
            // level already made.
            HeistManager heist = new GameObject("HeistManager").AddComponent<HeistManager>();
            heist.isFtue = ftue;
            heist.playerPrefab = HeistActors.Player();
            heist.enemyPrefabs = HeistActors.Enemies();
            heist.civilianPrefab = HeistActors.Civilians();
            heist.hostagePrefab = HeistActors.Hostages();
            heist.tikTikSound = heist.gameObject.AddComponent<AudioSource>();
            heist.tikTikSound.clip = Build.Clip("TikTik");
            // Outside the FTUE this is 3 chapters times 5 stages, 15 level prefabs; in the FTUE 1
            // times 1, a single level.
            int chapters = ftue ? 1 : 3, stages = ftue ? 1 : 5;
            heist.chapters = new Chapter[chapters];
            for (int c = 0; c < chapters; c++)
            {
                // The chapter name is copied from GameManager's chapter data, so that data must
                // hold at least as many entries as there are chapters here (three outside the
                // FTUE), or the index throws.
                heist.chapters[c] = new Chapter { chapterName = gm.chapterData[c].chapterName, levelManager = new LevelManager[stages] };
                // Each stage gets its own freshly built level prefab; none is shared between
                // chapters.
                for (int s = 0; s < stages; s++) heist.chapters[c].levelManager[s] = HeistLevel(c, s, ftue);
            }

            HeistDamageFeedback(canvas);
            // Only one branch runs, so the energy timer and its not-enough-energy dialog exist
            // only in GamePlayScene, and the tutorial exists only in the FTUE scene.
            if (ftue) HeistFtue(canvas, gm, controls);
            else HeistLevelEnergy(canvas, gm);
        }

        // The energy timer on the failed dialog's energy texts, and its not-enough-energy dialog
        // for a restart the energy does not pay.
        static void HeistLevelEnergy(Transform canvas, GameManager gm)
        {
            // This must run after HeistGameManager, because the controller takes the energy texts
            // that the failed dialog already holds.
            EnergyTimeController energy = Build.Add<EnergyTimeController>("EnergyTimeController", canvas);
            energy.energyText = gm.energyText;
            energy.energyRefillTImeText = gm.energyTimeText;
            // The slider goes under EnergyBox, the parent of the refill-time text, so it sits
            // inside the failed dialog beside both energy texts.
            energy.energySLider = Build.Slider("EnergySlider", gm.energyTimeText.transform.parent);
            HeistEnergyDialog(energy, canvas);
        }

        /// <summary>
        /// Every dialog made here starts inactive, with its background image as child 0 and
        /// anything added later after it.
        /// </summary>
        static GameObject HeistLevelPanel(string name, Transform parent)
        {
            GameObject panel = Build.Go(name, parent, false);
            Build.Image(name + "Background", panel.transform);
            return panel;
        }

        /// <summary>
        /// Makes a row holding a fixed label and an empty value text, and returns the value. For
        /// example, ("XpText", complete, "XP") makes XpTextRow with XpTextLabel showing "XP" and an
        /// empty XpText that GameManager fills in.
        /// </summary>
        static Text HeistRow(string name, Transform parent, string label)
        {
            Transform row = Build.Go(name + "Row", parent).transform;
            Build.Text(name + "Label", row, label);
            return Build.Text(name, row);
        }

        /// <summary>
        /// Makes GameManager and every HUD element, control and dialog it refers to, assigning each
        /// reference as the inspector would.
        /// </summary>
        static GameManager HeistGameManager(Transform canvas, out Transform controls)
        {
            GameManager gm = Build.Go("GameManager", canvas).AddComponent<GameManager>();
            gm.chapterData = HeistChapters();
            gm.weaponData = HeistWeapons();
            gm.levelFailedstring = new[] { "Busted! The police got you.", "The heist went wrong.", "The crew is caught." };
            gm.gamePlayAudio = gm.gameObject.AddComponent<AudioSource>();
            gm.gamePlayAudio.clip = Build.Clip("GamePlayMusic");
            // Playback starts while the scene is being built, before any script has run.
            gm.gamePlayAudio.Play();
            gm.audioSource = gm.gameObject.AddComponent<AudioSource>();
            gm.levelCompleteClip = Build.Clip("LevelComplete");
            gm.levelFailedCLip = Build.Clip("LevelFailed");

            // HUD
            Transform hud = Build.Go("Hud", canvas).transform;
            // The timer and health panels start hidden; the game shows them.
            GameObject timer = Build.Go("TimerPanel", hud, false);
            gm.timeText = Build.Text("TimeText", timer.transform);
            GameObject health = Build.Go("HealthPanel", hud, false);
            gm.healthSlider = Build.Slider("HealthSlider", health.transform);
            gm.armorSlider = Build.Slider("ArmorSlider", health.transform);
            gm.hostageIndicatorSlider = Build.Slider("HostageSlider", hud);
            // The hostage indicator counts up to 3 and starts hidden.
            gm.hostageIndicatorSlider.maxValue = 3;
            gm.hostageIndicatorSlider.gameObject.SetActive(false);
            gm.renaingBullets = Build.Text("BulletsText", hud);
            gm.totalBullets = Build.Text("RefillsText", hud);
            gm.grenadesText = Build.Text("GrenadesText", hud);
            gm.silverCoinsText = Build.Text("SilverCoinsText", hud);
            gm.headShotText = Build.Text("HeadShotText", hud);
            gm.headShotText.gameObject.SetActive(false);
            gm.energyDeduct = Build.Text("EnergyDeductText", hud);
            gm.energyDeduct.gameObject.SetActive(false);
            gm.crossHair = Build.Image("CrossHair", hud);
            GameObject banner = Build.Go("ObjectiveBanner", hud);
            Build.Text("ObjectiveBannerText", banner.transform);
            // Tween id "1" scales the banner to full size. It does not autoplay, and the banner
            // starts at zero scale, so it stays invisible until the tween is played by id.
            DOTweenAnimation bannerTween = banner.AddComponent<DOTweenAnimation>();
            bannerTween.id = "1";
            bannerTween.animationType = DOTweenAnimation.AnimationType.Scale;
            bannerTween.endValueV3 = Vector3.one;
            bannerTween.autoPlay = false;
            banner.transform.localScale = Vector3.zero;

            // The touch controls: the control asset's buttons, pressed as the player taps them.
            controls = Build.Go("Controls", hud).transform;
            // HeistFtue reads these controls by child index, so the order of the calls under
            // controls fixes the indices: Joystick 0, FireButton 1, ReloadButton 2, AimButton 3,
            // SwitchGunButton 4, GrenadeButton 5. The Joystick gets no listener.
            Build.Button("Joystick", controls);
            // A tap is passed on as a press of the named input button, the name the gameplay
            // scripts read.
            Build.Tap("FireButton", controls, null, () => Host.PressButton("Fire"));
            Button reload = Build.Tap("ReloadButton", controls, null, () => Host.PressButton("Reload"));
            // GameManager keeps only the button's Image, not the Button itself.
            gm.reloadButton = reload.GetComponent<Image>();
            reload.gameObject.AddComponent<Animator>();
            Button aim = Build.Tap("AimButton", controls, null, () => Host.PressButton("Aim"));
            gm.aimButton = aim.GetComponent<Image>();
            // Switching guns is sent as a press on the scroll-wheel input name.
            Build.Tap("SwitchGunButton", controls, null, () => Host.PressButton("Mouse Scroll Wheel"));
            Button grenade = Build.Tap("GrenadeButton", controls, null, () => Host.PressButton("Throw Object"));
            gm.grenadeButton = grenade.GetComponent<Image>();
            // The pause button sits under the HUD, not under Controls, so it stays visible when
            // the FTUE hides the controls.
            Build.Tap("PauseButton", hud, "Pause", gm.PuaseButtonClick);
            // TestRewarded gets an object of its own under the HUD; the button calls its
            // ShowRewardedAD.
            Build.Button("TestRewardedButton", hud, "Test Video").onClick.AddListener(
                Build.Add<TestRewarded>("TestRewarded", hud).ShowRewardedAD);

            // Information, safe and end-of-level dialogs
            Button info = Build.Go("InformationPanel", canvas, false).AddComponent<Button>();
            gm.informationPanel = info.gameObject;
            gm.informationText = Build.Text("InformationText", info.transform);
            gm.safeOpenDialog = HeistLevelPanel("SafeOpenDialog", canvas);
            Build.Text("SafeOpenText", gm.safeOpenDialog.transform, "The safe is open!");
            // The panel is held in a local so that the OK button's lambda can close its own
            // dialog.
            GameObject safeDialog = gm.safeOpenDialog;
            Build.Tap("SafeOkButton", safeDialog.transform, "OK", () => safeDialog.SetActive(false));

            gm.levelCompleteDialog = HeistLevelPanel("LevelCompleteDialog", canvas);
            Transform complete = gm.levelCompleteDialog.transform;
            Build.Text("LevelCompleteTitle", complete, "Level Complete");
            gm.xpText = HeistRow("XpText", complete, "XP");
            gm.penaltyText = HeistRow("PenaltyText", complete, "Civilian penalty");
            gm.goldRewardText = HeistRow("GoldRewardText", complete, "Gold");
            gm.silverRewardText = HeistRow("SilverRewardText", complete, "Silver");
            Build.Tap("CompleteNextButton", complete, "Next", gm.NextButtonClick);
            Build.Tap("CompleteRestartButton", complete, "Restart", gm.GameoverRestart);
            Build.Tap("CompleteMenuButton", complete, "Menu", gm.MenuButtonClick);
            // GameManager keeps the double-coins button as a GameObject.
            gm.doubliCOinsButton = Build.Tap("DoubleCoinsButton", complete, "Double Coins", gm.DoubleYourCoinsButtons).gameObject;

            // GameManager.LevelFailed finds the energy texts by child index: 0/0/0 and 0/0/1/0.
            gm.levelFailedDialog = Build.Go("LevelFailedDialog", canvas, false);
            // FailedContent has to be created before the title, and EnergyTimeText before
            // EnergyRow, so that they land at the child indices GameManager expects.
            Transform energyBox = Build.Go("EnergyBox", Build.Go("FailedContent", gm.levelFailedDialog.transform).transform).transform;
            gm.energyTimeText = Build.Text("EnergyTimeText", energyBox);
            gm.energyText = Build.Text("EnergyText", Build.Go("EnergyRow", energyBox).transform, "Energy");
            Transform failed = gm.levelFailedDialog.transform;
            Build.Text("LevelFailedTitle", failed, "Level Failed");
            gm.levelFailedText = Build.Text("LevelFailedText", failed);
            gm.reviveButton = Build.Tap("ReviveButton", failed, "Revive", gm.ReviveButtonClick).gameObject;
            gm.restartButton = Build.Tap("FailedRestartButton", failed, "Restart", gm.GameoverRestart);
            Build.Tap("FailedMenuButton", failed, "Menu", gm.MenuButtonClick);
            // The fader covers the canvas and starts hidden.
            gm.levelEndingFader = Build.Image("LevelEndingFader", canvas).gameObject;
            gm.levelEndingFader.SetActive(false);

            // The pause panel holds PauseDialog as its second child, after the background.
            gm.pausePanel = HeistLevelPanel("PausePanel", canvas);
            gm.pauseDialog = Build.Go("PauseDialog", gm.pausePanel.transform);
            Transform pause = gm.pauseDialog.transform;
            Build.Text("PauseTitle", pause, "Paused");
            Build.Tap("PauseResumeButton", pause, "Resume", gm.Resume);
            Build.Tap("PauseRestartButton", pause, "Restart", gm.RestartPause);
            Build.Tap("PauseMenuButton", pause, "Menu", gm.MenuButtonClick);

            gm.refillAmmoPanel = HeistLevelPanel("RefillAmmoPanel", canvas);
            GameObject refill = gm.refillAmmoPanel;
            Build.Text("RefillAmmoText", refill.transform, "Refill ammo and grenades");
            Build.Tap("RefillSilverButton", refill.transform, "500 Silver", gm.RefillAmmoonSIlverCoins);
            Build.Tap("RefillVideoButton", refill.transform, "Watch Video", gm.RefillAmmoONRewardedVideo);
            // Listeners run in the order they were added: GameManager's CloseButton runs first,
            // then the panel hides itself.
            Button close = Build.Tap("RefillCloseButton", refill.transform, "Close", gm.CloseButton);
            close.onClick.AddListener(() => refill.SetActive(false));
            // The HUD's Ammo button opens the refill panel directly, without going through
            // GameManager.
            Build.Tap("AmmoButton", hud, "Ammo", () => refill.SetActive(true));
            gm.notEnoughCoins = HeistPanel("NotEnoughCoinsPanel", canvas, "Not enough silver coins");
            gm.offerPanel = HeistLevelPanel("OfferPanel", canvas);
            gm.enjoyingPanel = HeistLevelPanel("EnjoyingPanel", canvas);
            Build.Text("EnjoyingText", gm.enjoyingPanel.transform, "Enjoying the game? Rate us!");
            Build.Tap("RateUsButton", gm.enjoyingPanel.transform, "Rate Us", gm.RateUSButton);
            // The rate-us reference and the enjoying panel are the same object.
            gm.rateUs = gm.enjoyingPanel;
            gm.ftueLevelFailedPanel = HeistLevelPanel("FtueLevelFailedPanel", canvas);
            Build.Text("FtueLevelFailedText", gm.ftueLevelFailedPanel.transform, "Mission failed");
            // Retrying after a failed FTUE reloads the level through GameManager.
            Build.Tap("FtueRetryButton", gm.ftueLevelFailedPanel.transform, "Try Again", gm.ReloadLevel);
            // The loading screen is shared and is handed to the FTUE script as well.
            gm.loading = Build.Go("LoadingScreen", canvas, false);
            Build.Text("LoadingText", gm.loading.transform, "Loading...");
            return gm;
        }

        /// <summary>
        /// The point is placed at a local position under its parent and carries no other component.
        /// </summary>
        static Transform HeistPoint(string name, Transform parent, float x, float y, float z)
        {
            return Build.Node(name, parent, new Vector3(x, y, z)).transform;
        }

        /// <summary>
        /// Makes a group named with an "s" at the parent's origin, with one point per position. For
        /// example, "EnemySpawn" with four positions gives EnemySpawns holding EnemySpawn0 to
        /// EnemySpawn3. With no positions the array is empty but the group is still made.
        /// </summary>
        static Transform[] HeistPoints(string name, Transform parent, params Vector3[] at)
        {
            Transform group = HeistPoint(name + "s", parent, 0, 0, 0);
            Transform[] points = new Transform[at.Length];
            for (int i = 0; i < at.Length; i++) points[i] = HeistPoint(name + i, group, at[i].x, at[i].y, at[i].z);
            return points;
        }

        // A trigger the player can walk into: tag, trigger collider, and a marker as child 0 where the
        // game hides it once used.
        static GameObject HeistTrigger(string name, Transform parent, string tag, float x, float z, bool active = true)
        {
            GameObject go = HeistPoint(name, parent, x, 0, z).gameObject;
            go.tag = tag;
            // Without the trigger flag the player would collide with the object instead of
            // entering it.
            go.AddComponent<Collider>().isTrigger = true;
            HeistPoint(name + "Marker", go.transform, 0, 2, 0);
            // The active state is set last, so the marker child exists even under a trigger that
            // starts hidden.
            go.SetActive(active);
            return go;
        }

        // One stage's level prefab; levels grow longer and busier with the stage. The FTUE's holds the
        // vault longer, for the guided steps.
        static LevelManager HeistLevel(int chapter, int stage, bool ftue)
        {
            // Names count from one: chapter 0, stage 2 gives "Level1-3".
            GameObject root = new GameObject("Level" + (chapter + 1) + "-" + (stage + 1));
            Transform level = root.transform;

            // Child 0: what only the FTUE shows (HeistManager turns it on in the FTUE's defend phase):
            // there, Foxman, who runs the waypoints opening doors.
            GameObject ftueProps = HeistPoint("FtueProps", level, 0, 0, 0).gameObject;
            ftueProps.SetActive(false);

            LevelManager lm = root.AddComponent<LevelManager>();
            lm.playerInitPoint = HeistPoint("PlayerStart", level, 0, 0, 0);
            // The four ground spawns are all at y 0, ahead of the player start and to its sides.
            lm.enemiesInitPoint = HeistPoints("EnemySpawn", level, new Vector3(-20, 0, 30), new Vector3(0, 0, 35), new Vector3(20, 0, 30), new Vector3(25, 0, 10));
            // SWAT come down from the roof and land on the ledge just under each top point.
            lm.enemiesInitPointsFromTop = HeistPoints("EnemyTopSpawn", level, new Vector3(-10, 12, 15), new Vector3(0, 12, 20), new Vector3(10, 12, 15));
            // Each ledge sits one metre below its top point, tagged "Concrete", inside the
            // distance the top SWAT's downward ray accepts.
            foreach (Transform top in lm.enemiesInitPointsFromTop) HeistTrigger("Ledge", top, "Concrete", 0, 0).transform.localPosition = new Vector3(0, -1, 0);
            lm.civilianSpawnPoints = HeistPoints("CivilianSpawn", level, new Vector3(-5, 0, 8), new Vector3(5, 0, 8), new Vector3(0, 0, 12));
            lm.buildingEmployeeSpawnPoints = HeistPoints("HostageSpawn", level, new Vector3(-8, 0, 15), new Vector3(8, 0, 15));
            // The run path zigzags across the level: point 0 is at (-6, 0, 4), point 1 at (6, 0,
            // 7), and so on up to point 9 at (6, 0, 31), three metres deeper each step.
            Vector3[] path = new Vector3[10];
            for (int i = 0; i < path.Length; i++) path[i] = new Vector3(i % 2 == 0 ? -6 : 6, 0, 4 + 3 * i);
            lm.hostageRunPathWayPoints = HeistPoints("RunWayPoint", level, path);
            lm.randomPositionforRunAwayHostages = HeistPoints("RunAwayPoint", level, new Vector3(-15, 0, -10), new Vector3(15, 0, -10));
            // Outside the FTUE the level time rises from 20 at stage 0 to 60 at stage 4, the van
            // timer from 20 to 40, and the enemy cap from 8 to 12.
            lm.levelTime = ftue ? 60 : 20 + 10 * stage;
            lm.goToVanTimer = 20 + 5 * stage;
            lm.swatTeamTime = 10;
            lm.maxEnemiesCount = 8 + stage;
            lm.isVanTimer = true;
            lm.currentLevelString = "Chapter " + (chapter + 1) + ", stage " + (stage + 1) + ": get in through the door, drill the safe, take the money to the van";
            // Damage per hit grows with the chapter, from 1 in chapter 0 to 3 in chapter 2; the
            // rifle settings double the pistol's fire speed, triple its clip and raise health from
            // 100 to 150.
            lm.levelAISettingsForGun = new LevelManager.AISettigs { fireRate = 1f, clipSize = 10, health = 100, damagePerHit = 1 + chapter };
            lm.levelAISettingForAssaultRiflle = new LevelManager.AISettigs { fireRate = 0.5f, clipSize = 30, health = 150, damagePerHit = 1 + chapter };

            // At z 4 the door stands between the player start and the safe, level with the first
            // run waypoint.
            GameObject door = HeistActors.Door("Door", level, new Vector3(0, 0, 4));
            // The safe: its trigger starts the drill; its Animator opens it.
            lm.lootSafe = HeistTrigger("Safe", level, "Safe", 0, 20);
            lm.lootSafe.AddComponent<Animator>();
            // The drill is a child of the safe trigger, one metre up and one metre in front of it.
            lm.drill = HeistPoint("Drill", lm.lootSafe.transform, 0, 1, -1).gameObject;
            // The loot beside the safe and the van behind the start both start hidden, so neither
            // can be entered before the game turns it on.
            lm.loot = HeistTrigger("Loot", level, "Loot", 0, 21, false);
            lm.levelEndPoint = HeistTrigger("Van", level, "Finish", 0, -15, false).transform;
            lm.safeCamera = HeistPoint("SafeCamera", level, 0, 3, 15).gameObject;
            lm.safeCamera.AddComponent<Camera>();
            lm.safeCamera.SetActive(false);
            // The exit point for civilians, tagged "civilianendpoint", lies past the van.
            HeistTrigger("CivilianExit", level, "civilianendpoint", 0, -20);
            HeistActors.Cover(level, new Vector3(-6, 0, 12));
            HeistActors.Cover(level, new Vector3(6, 0, 12));
            HeistActors.Cover(level, new Vector3(0, 0, 25));

            if (ftue)
            {
                // A new Foxman prefab is made for each level and copied under FtueProps, so he
                // stays hidden until that child is turned on.
                GameObject foxman = Object.Instantiate(HeistActors.Foxman(), ftueProps.transform);
                foxman.name = "Foxman";
                // His route runs from the first run waypoint through the door to a Destination
                // point behind the van. The point is made under FtueProps, so it is hidden along
                // with him.
                foxman.GetComponent<FoxmanAIController>().wayPointList = new[] { lm.hostageRunPathWayPoints[0], door.transform,
                    HeistTrigger("Destination", ftueProps.transform, "Untagged", 0, -25).transform };
            }
            // The finished level becomes a prefab, kept out of the scene for HeistManager to copy.
            return Build.Prefab(lm);
        }

        // Blood screen and hit markers toward the attacker (DamageIndicator: the player's camera is
        // taken from Camera.main 5 s in); the older armour-and-health bars (PlayerHealth).
        static void HeistDamageFeedback(Transform canvas)
        {
            DamageIndicator damage = Build.Go("DamageIndicator", canvas).AddComponent<DamageIndicator>();
            damage.multipleHitIndicator = true;
            Image blood = Build.Image("BloodOverlay", damage.transform);
            // The blood overlay is red with zero alpha, so it is invisible until the fader raises
            // it.
            blood.color = new Color(1, 0, 0, 0);
            ImageIndicatorFader fader = new ImageIndicatorFader();
            // Both fields are private, so they are set by name through reflection; a misspelled
            // name throws an ArgumentException.
            Build.Set(fader, "i_Image", blood);
            Build.Set(damage, "i_BloodScreenFader", fader);
            damage.indicatorParentObject = Build.Go("HitMarkers", damage.transform);
            // The hit marker is built with no parent and then turned into a prefab for
            // DamageIndicator to copy under HitMarkers.
            GameObject marker = Build.Image("HitMarker", null).gameObject;
            marker.AddComponent<DamageIndicatorHandler>();
            damage.indicatorObject = Build.Prefab(marker);

            PlayerHealth bars = Build.Go("ArmourHealthBars", canvas).AddComponent<PlayerHealth>();
            bars.healthBar = Build.Image("OldHealthBar", bars.transform);
            bars.armorBar = Build.Image("OldArmorBar", bars.transform);
            // The older bars start full, at 100 health and 100 armour.
            bars.healthAmount = 100;
            bars.armorAmount = 100;
        }

        // The first-play tutorial: intro video, the dialog that reloads into the guided run, the
        // pointer that walks the controls, the ending video.
        static void HeistFtue(Transform canvas, GameManager gm, Transform controls)
        {
            FirstTimeUserExperienceScript f = Build.Go("FirstTimeUserExperience", canvas).AddComponent<FirstTimeUserExperienceScript>();
            f.gamePlayControls = controls.gameObject;
            // The controls start hidden, and the panel given to the tutorial is their parent, the
            // HUD.
            f.gamePlayControls.SetActive(false);
            f.gamePlayPanel = controls.parent.gameObject;
            // These are read by child index, so they follow the order in which HeistGameManager
            // made the controls.
            f.joyStick = controls.GetChild(0);
            f.fire = controls.GetChild(1);
            f.reload = controls.GetChild(2);
            f.aim = controls.GetChild(4);
            // Here the four controls each dismiss the prompt pointing at them; the step raised then
            // does the control's work (ShootEvent, ReloadEvent, SwitchGun).
            foreach (Transform control in new[] { f.joyStick, f.fire, f.reload, f.aim })
            {
                // Removing the listeners drops the input-button presses added in HeistGameManager,
                // so a tap here only dismisses the prompt.
                control.GetComponent<Button>().onClick.RemoveAllListeners();
                control.GetComponent<Button>().onClick.AddListener(f.DisableftuePanel);
            }
            // The pointer panel starts hidden; the guided text inside it starts hidden too.
            GameObject pointer = Build.Go("FtueIndicatorPanel", canvas, false);
            f.ftueIndicator = Build.Image("FtueIndicator", pointer.transform).gameObject;
            f.guidedText = Build.Text("GuidedText", pointer.transform);
            f.guidedText.gameObject.SetActive(false);
            f.ftueLookIndicator = Build.Image("FtueLookIndicator", canvas).gameObject;
            f.ftueLookIndicator.SetActive(false);
            // The look indicator and the FTUE look indicator are one object.
            f.lookIndicator = f.ftueLookIndicator;
            f.valutIndicatorDialog = HeistLevelPanel("VaultIndicatorDialog", canvas);

            f.videoPanel = Build.Go("VideoPanel", canvas);
            f.vid = Build.Add<VideoPlayer>("IntroVideo", f.videoPanel.transform);
            f.vid.length = 3;
            f.skipButton = Build.Button("SkipButton", f.videoPanel.transform, "Skip").gameObject;
            // Skip hands the intro player to DisableVideoPanel and starts hidden.
            f.skipButton.GetComponent<Button>().onClick.AddListener(() => f.DisableVideoPanel(f.vid));
            f.skipButton.SetActive(false);
            f.dialogPanel = HeistLevelPanel("FtueDialogPanel", canvas);
            Build.Text("FtueDialogText", f.dialogPanel.transform, "The crew is in. Hold the vault, take the money, get out.")
                .gameObject.AddComponent<Typer>().typingWait = 0.05f;
            // Start reloads the level, which begins the guided run.
            Build.Tap("FtueStartButton", f.dialogPanel.transform, "Start", gm.ReloadLevel);

            // The ending video is inactive and does not play on awake, so it waits until the
            // tutorial plays it.
            f.ftueCompleteVideo = Build.Add<VideoPlayer>("FtueCompleteVideo", canvas, false);
            f.ftueCompleteVideo.length = 3;
            f.ftueCompleteVideo.playOnAwake = false;
            f.ftueEndingFader = Build.Image("FtueEndingFader", canvas).gameObject;
            f.ftueEndingFader.SetActive(false);
            f.loading = gm.loading;
            f.bombTickSound = f.gameObject.AddComponent<AudioSource>();
            f.bombTickSound.clip = Build.Clip("BombTick");
            GameObject explosion = new GameObject("ExplosionSound");
            explosion.AddComponent<AudioSource>().clip = Build.Clip("Explosion");
            // The explosion sound is a prefab with its own AudioSource, kept out of the scene for
            // copies.
            f.explosionSound = Build.Prefab(explosion);
        }
    }
}
