/*
 * Drives the game end to end through the shared GameTest helpers. Each test sends text commands to
 * Run (wait, click, press, move, release, quit, pause), uses Play, Shoot and Results to reach a
 * level or the results scene, and then checks scenes, UI text, save data and the Manager's state.
 * Most tests first wait for start-up and click through the menu before acting. Two private helpers
 * at the end, Moves and Pose, sample an object tree every quarter second and back the tests about
 * props that must stand still while the camera follows an arrow.
 */
using System.IO;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played through the host's scenes and commands.
/// </summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Looked up through the UI manager on every access, so after a scene change it returns
    /// whichever select view is registered at that moment, not one held from earlier.
    /// </summary>
    static UISelectView SelectView
    {
        get { return MonoSingleton<UIManager>.Instance.GetUI<UISelectView>(); }
    }

    static UIStatusView StatusView
    {
        get { return MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>(); }
    }

    [Fact]
    public void StartMakesTheSaveLoadsTheTablesAndShowsTheMenu()
    {
        // Half a second lets start-up finish before anything is checked; the two counts of 96 tie
        // the stage table to the per-level medal list in the save.
        Run("wait 0.5");

        Assert.True(File.Exists(Path.Combine(DataPath, "Save", "SaveData.json")));
        Assert.Equal(96, Manager.ReadStageList.Count);
        Assert.NotEmpty(Manager.ReadLevelList);
        Assert.Equal(96, SaveData.Instance.LevelMedal.Count);
        // The menu music must already be playing and set to loop, not merely loaded.
        Assert.Contains(Object.FindObjectsOfType<AudioSource>(), a => a.clip.name == "MainBgm" && a.isPlaying && a.loop);
        Assert.True(FB.IsInitialized);
        Assert.True(FB.ActivateCount > 0);
        // The tracking and ad ids are compared with the literal strings that start-up passes to
        // those SDKs.
        Assert.Equal("YOUR_APP_ID", AppsFlyer.AppId);
        Assert.Equal("YOUR_ADMOB_APP_ID", MobileAds.AppId);
        Assert.NotNull(UIHintMananger._instance);
        Assert.Equal("Main", Scene);
        Assert.NotNull(Find<Button>("btn_Play"));
    }

    [Fact]
    public void PlayOnTheMenuOpensTheLevelSelect()
    {
        Run("wait 0.5", "click btn_Play", "wait 0.1");
        Assert.Equal("Select", Scene);
    }

    [Fact]
    public void LevelSelectShowsTheTilesAndTheThresholdPopup()
    {
        Run("wait 0.5", "click btn_Play", "wait 0.1");
        // A new save has no gold and the player name "None".
        Assert.Equal("0", Text("Gold"));
        Assert.Equal("None", Text("PlayerName"));
        // 80 tiles are pooled; tile 1 is the unlocked current level with the blue target, while
        // tile 80 still carries the locked sprite.
        Assert.Equal(80, SelectView.ButtonPool.Count);
        Assert.Equal("BlueTarget", Find<Button>("1").GetComponent<Image>().sprite.name);
        Assert.Contains("_0035_图层-1201-拷贝", Find<Button>("80").GetComponent<Image>().sprite.ToString());

        // Tile 2 is locked on a new save, so clicking it must not open the confirm popup.
        Run("click 2");
        Assert.False(SelectView.SurePage.activeSelf);

        Run("click 1");
        Assert.True(SelectView.SurePage.activeSelf);
        // The popup shows level 1's gold score, 30. It opens with the gold image transparent and
        // Play disabled; only after the 1.5 s fade is the image opaque and Play usable.
        Assert.Equal("30", Text("text_GoldScore"));
        Assert.Equal(0, SelectView.GoldImage.color.a);
        Assert.False(SelectView.btn_Play.interactable);
        Run("wait 1.5");
        Assert.Equal(1, SelectView.GoldImage.color.a);
        Assert.True(SelectView.btn_Play.interactable);

        // Closing resets the gold image to transparent, so the fade runs again the next time the
        // popup opens.
        Run("click btn_SureClose");
        Assert.False(SelectView.SurePage.activeSelf);
        Assert.Equal(0, SelectView.GoldImage.color.a);

        // The full route: reopen, wait out the fade, then Play leads to the loading scene.
        Run("click 1", "wait 1.5", "click btn_Play", "wait 0.1");
        Assert.Equal("LoadScene", Scene);
    }

    [Fact]
    public void SideButtonsShowTheTipsPageAndSettingOpensTheSettings()
    {
        Run("wait 0.5", "click btn_Play", "wait 0.1");
        // Each of these four buttons opens the same tips page. The PvP one is closed by clicking
        // the page itself, the others by its close button.
        foreach (string button in new[] { "btn_Pvp", "btn_Equip", "btn_Chart", "btn_Shop" })
        {
            Run("click " + button);
            Assert.True(SelectView.TipsPage.activeSelf);
            Run(button == "btn_Pvp" ? "click TipsPage" : "click btn_TipsClose");
            Assert.False(SelectView.TipsPage.activeSelf);
        }

        Run("click btn_Setting");
        Assert.True(MonoSingleton<UIManager>.Instance.GetUI<UISettingView>().gameObject.activeInHierarchy);
    }

    [Fact]
    public void SettingsFlipTheMuteFlagsAndClose()
    {
        Run("wait 0.5", "click btn_Play", "wait 0.1", "click btn_Setting");

        // Each click flips one flag: btn_Volume toggles MuteBgm and btn_Effect toggles MuteEffect.
        // The second btn_Volume click therefore unmutes the music while the effect stays muted.
        Run("click btn_Volume");
        Assert.True(SaveData.Instance.MuteBgm);
        Assert.False(SaveData.Instance.MuteEffect);
        Run("click btn_Effect", "click btn_Volume");
        Assert.False(SaveData.Instance.MuteBgm);
        Assert.True(SaveData.Instance.MuteEffect);

        Run("click btn_Close");
        Assert.False(MonoSingleton<UIManager>.Instance.GetUI<UISettingView>().gameObject.activeSelf);
    }

    [Fact]
    public void LoadingBarFillsBeforeTheShootingSceneOpens()
    {
        // The route stops right after Play, so the loop below sees the loading scene from its
        // first frame.
        Run("wait 0.5", "click btn_Play", "wait 0.1", "click 1", "wait 1.5", "click btn_Play");
        float last = 0;
        int frames = 0;
        // Steps one engine frame at a time while the loading scene is up; the bar may never go
        // backwards between frames.
        while (Scene == "LoadScene")
        {
            float value = Find<Slider>("processBar").value;
            Assert.True(value >= last);
            last = value;
            Engine.Frame();
            frames++;
        }
        // The bar must end nearly full and the load must take at least 100 frames, so the fill is
        // visible before the level scene opens.
        Assert.True(last >= 0.99f);
        Assert.True(frames >= 100);
        Assert.Equal("工地", Scene);
    }

    [Fact]
    public void ShootingScoresAHitShowsAMissAndEndsAtTheGoldScore()
    {
        Play(1);
        Camera aim = Find<Camera>("CharactorCamera");
        // 62.5 is the aiming camera's field of view at rest; holding the press narrows it.
        Assert.Equal(62.5f, aim.fieldOfView);
        // After 1 s of holding the bow is not armed yet. After 1.8 s in all it is armed, the view
        // has zoomed in and the cancel button is showing.
        Run("press 540 960", "wait 1");
        Assert.False(Manager.CanShot);
        Run("wait 0.8");
        Assert.True(Manager.CanShot);
        Assert.True(aim.fieldOfView < 62.5f);
        Assert.True(StatusView.btn_Cancel.gameObject.activeSelf);
        // Releasing on the target centre scores 10, shown both in the score text and in the hint.
        // While the camera follows the arrow the aiming camera is off, and it is back on 2.5 s
        // later.
        Run("release", "wait 1.5");
        Assert.Equal(10, Manager.NowScore);
        Assert.Equal("10", Text("text_NowScore"));
        Assert.Equal("10", Text("HintText"));
        Assert.False(aim.enabled);
        Run("wait 2.5");
        Assert.True(aim.enabled);
        // The score slider is the score over the gold score: 10 / 30 ≈ 0.333, inside [1/3, 0.35].
        Assert.InRange(StatusView.slider_Score.value, 1 / 3f, 0.35f);
        Assert.True(System.Array.Find(Object.FindObjectsOfType<AudioSource>(), a => a.clip.name == "Bgm1").isPlaying);

        // A shot above the target hits the backdrop: the hint says MISS and the score stays 10.
        Shoot(540, 500);
        Run("wait 1.5");
        Assert.Equal("MISS", Text("HintText"));
        Assert.Equal(10, Manager.NowScore);
        Run("wait 2.5");

        // With the backdrop gone, a shot into open sky hits nothing and is a miss that spends its arrow.
        Collider[] backdrop = System.Array.FindAll(Object.FindObjectsOfType<Collider>(), c => c.tag == "Floor" || c.tag == "Wall" || c.tag == "Far");
        System.Array.ForEach(backdrop, c => c.enabled = false);
        Shoot(540, 1500);
        Run("wait 1.5");
        Assert.Equal("MISS", Text("HintText"));
        // This is the third shot, so the third arrow slot is now empty. The camera must not stay
        // in follow mode after a shot that hit nothing.
        Assert.Equal("ArrowEmpty", StatusView.ArrowList[2].GetComponent<Image>().sprite.name);
        Run("wait 2.5");
        Assert.False(Manager.IsCameraChange);
        System.Array.ForEach(backdrop, c => c.enabled = true);

        // Two more centre hits add 20 and reach the gold score of 30, which ends the match in the
        // results scene.
        Shoot(540, 960);
        Run("wait 4.5");
        Shoot(540, 960);
        Run("wait 4.5");
        Assert.Equal("Balance", Scene);
    }

    [Fact]
    public void CancelPutsTheBowBackWithoutAShot()
    {
        Play(1);
        // Dragging the held pointer 700 px along y before releasing fires nothing and leaves the
        // bow unarmed.
        Run("press 540 960", "wait 2", "move 540 260", "release", "wait 1");
        Assert.Empty(Manager.ArrowList);
        Assert.False(Manager.CanShot);

        // Clicking the cancel button while drawing hides it, and the later release fires no arrow
        // and scores nothing.
        Run("wait 1", "press 540 960", "wait 2", "click btn_Cancel");
        Assert.False(StatusView.btn_Cancel.gameObject.activeSelf);
        Run("release", "wait 1");
        Assert.Empty(Manager.ArrowList);
        Assert.Equal(0, Manager.NowScore);

        // An armed release before the button shows is a shot, even after a cancel over the button.
        Run("press 540 960", "wait 1.6", "release");
        Assert.Single(Manager.ArrowList);
    }

    [Fact]
    public void PauseStopsTimeBackResumesAndSelectLeaves()
    {
        Play(1);
        // The 4.5 s wait lets the level's start-up pass before pausing.
        Run("wait 4.5", "click btn_Pause");
        // Pausing sets the time scale to 0; Back restores it to 1 and hides the stop page.
        Assert.Equal(0, Time.timeScale);
        Assert.True(StatusView.StopPage.activeSelf);
        Run("click btn_Back");
        Assert.Equal(1, Time.timeScale);
        Assert.False(StatusView.StopPage.activeSelf);

        // Leaving for the level select from the pause page must also restore time scale 1;
        // otherwise scaled time would stay stopped in the select scene.
        Run("click btn_Pause", "click btn_SelectPage", "wait 0.1");
        Assert.Equal("Select", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 10)]
    [InlineData(2, 10)]
    [InlineData(3, 10)]
    [InlineData(4, 10)]
    [InlineData(5, 10)]
    [InlineData(6, 10)]
    [InlineData(7, 10)]
    [InlineData(8, 10)]
    [InlineData(9, 5)]
    [InlineData(10, 10)]
    [InlineData(11, 10)]
    [InlineData(12, 10)]
    [InlineData(13, 10)]
    [InlineData(14, 10)]
    [InlineData(15, 10)]
    [InlineData(16, 0)]
    [InlineData(17, 0)]
    [InlineData(18, 0)]
    [InlineData(19, 0)]
    public void EachPropReactsToTheArrowOnceAndTheCameraReturns(int level, int score)
    {
        // Each level gets one shot at x 470 after its start-up. Most props score 10, level 9
        // scores 5 and levels 16 to 19 score 0. In every case exactly one arrow is spent (slot 0
        // empty, slot 1 full) and the camera returns to aiming.
        Play(level);
        Run("wait 4.5");
        Shoot(470, 960);
        Run("wait 5");
        Assert.Equal(score, Manager.NowScore);
        Assert.Equal("ArrowEmpty", StatusView.ArrowList[0].GetComponent<Image>().sprite.name);
        Assert.Equal("ArrowFull", StatusView.ArrowList[1].GetComponent<Image>().sprite.name);
        Assert.True(Find<Camera>("CharactorCamera").enabled);
        Assert.False(Manager.IsCameraChange);
    }

    [Theory]
    [InlineData(6)]
    [InlineData(11)]
    [InlineData(12)]
    public void ASecondHitOnAPropThatReactedIsAMissAndPlayGoesOn(int level)
    {
        Play(level);
        foreach (DishScript bottle in Object.FindObjectsOfType<DishScript>())
        {
            // A bottle that lands within reach.
            bottle.GetComponent<Rigidbody>().isKinematic = true;
        }
        Run("wait 4.5");
        Shoot(470, 960);
        Run("wait 5");
        // The second shot at the same point meets the prop that already reacted and must count as
        // a miss. The third, at the centre, still scores, so the total is 10 + 10 = 20.
        Shoot(470, 960);
        Run("wait 1.5");
        Assert.Equal("MISS", Text("HintText"));
        Run("wait 4");
        Assert.False(Manager.IsCameraChange);
        Shoot(540, 960);
        Run("wait 5");
        Assert.Equal(20, Manager.NowScore);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(9)]
    [InlineData(10)]
    [InlineData(3, "Blade0")]
    public void MovingPropsHoldWhileTheCameraFollowsAShot(int level, string piece = "Mover")
    {
        Play(level);
        Run("wait 4.5");
        // Moves samples every 0.25 s, so 2.5 s means ten samples; the prop has to be moving before
        // the shot.
        Assert.True(Moves(piece, 2.5f));

        Run("press 540 960", "wait 2", "release", "wait 0.1");
        // 0.1 s after the release the camera is following the arrow, and over the next second
        // (four samples) the prop must hold still.
        Assert.True(Manager.IsCameraChange);
        Assert.False(Moves(piece, 1));

        // Once the camera is back, the prop resumes moving.
        Run("wait 3");
        Assert.False(Manager.IsCameraChange);
        Assert.True(Moves(piece, 2.5f));
    }

    // Level 8: the duck's edge; level 1: far left, passing beside the apple.
    [Theory]
    [InlineData(8, 605, 10)]
    [InlineData(1, 200, 0)]
    public void AnArrowTurnedAsideHitsWhatTheRayNamesAlone(int level, int x, int score)
    {
        Play(level);
        Run("wait 4.5");
        Shoot(x, 960);
        Run("wait 5");
        Assert.Equal(score, Manager.NowScore);
        // In both cases the camera is back to aiming once the arrow has landed.
        Assert.False(Manager.IsCameraChange);
    }

    [Fact]
    public void ALeftLevelsPartsStayOutOfTheNextLevel()
    {
        // Level 4 is left mid-play for level 5. Only level 5's ConeRotate tween may then be
        // registered, and level 5's Mover must still hold during a followed shot.
        Play(4);
        Run("wait 4.5");
        Play(5);
        Run("wait 4.5");
        Assert.Equal(new[] { "ConeRotate" }, TweenMananger.Tweens.ConvertAll(t => t.GetType().Name));
        Run("press 540 960", "wait 2", "release", "wait 0.1");
        Assert.False(Moves("Mover", 1));
    }

    [Fact]
    public void LevelAnimalsAnimationsAndTheBombMachineStopWhileTheCameraFollows()
    {
        Play(4);
        Run("wait 4.5");
        // The chicken's Animator speed drops to 0 0.5 s into the follow and is back to 1 by 4.5 s
        // after the shot.
        Animator chicken = Find<Animator>("Chicken");
        Shoot(540, 960);
        Run("wait 0.5");
        Assert.Equal(0, chicken.speed);
        Run("wait 4");
        Assert.Equal(1, chicken.speed);

        // Level 8's DUCK and level 12's Fan use the legacy Animation component. It must stop while
        // the camera follows and play again afterwards.
        foreach (string animated in new[] { "DUCK", "Fan" })
        {
            Play(animated == "DUCK" ? 8 : 12);
            Run("wait 4.5");
            Animation animation = Find<Animation>(animated);
            Assert.True(animation.isPlaying);
            Shoot(540, 960);
            Run("wait 0.5");
            Assert.False(animation.isPlaying);
            Run("wait 4");
            Assert.True(animation.isPlaying);
        }

        // Level 14's Machine and level 24's spawned Chicken(Clone) must hold for 2 s right after
        // the shot. Once 2 more seconds have passed, they must move again within 2.5 s.
        foreach (string moving in new[] { "Machine", "Chicken(Clone)" })
        {
            Play(moving == "Machine" ? 14 : 24);
            Run("wait 4.5");
            Shoot(540, 960);
            Run("wait 0.5");
            Assert.False(Moves(moving, 2));
            Run("wait 2");
            Assert.True(Moves(moving, 2.5f));
        }
    }

    [Fact]
    public void ResultsCountTheScoreUpSaveTheMedalAndLeadOn()
    {
        // Sets the level and score by hand and loads the results scene directly, skipping play.
        Run("wait 0.1");
        Manager.NowLevel = 1;
        Manager.NowScore = 25;
        Manager.LoadScene("Balance");
        Run("wait 0.1");
        // 0.1 s in, the score text is still counting up (somewhere from 1 to 24); 1 s later it
        // shows the full 25.
        Assert.InRange(int.Parse(Text("text_Score")), 1, 24);
        Run("wait 1");
        Assert.Equal("25", Text("text_Score"));
        // 25 on level 1 earns silver, stored as medal 2 at index 0 (level − 1). Both the save and
        // the Manager move on to level 2.
        Assert.Equal("SliverMedal", Find<Image>("SuccessMedal").sprite.name);
        Assert.Equal(2, SaveData.Instance.LevelMedal[0]);
        Assert.Equal(2, SaveData.Instance.NowLevel);
        Assert.Equal(2, Manager.NowLevel);

        Run("click btn_Start", "wait 0.1");
        Assert.Equal("LoadScene", Scene);

        // A score of 5 on level 2 earns no medal. The page offers btn_OneMore instead of
        // btn_Start, and the unlocked level stays at 2.
        Results(2, 5);
        Assert.NotNull(Find<Button>("btn_OneMore"));
        Assert.Null(Find<Button>("btn_Start"));
        Assert.Equal(0, SaveData.Instance.LevelMedal[1]);
        Assert.Equal(2, SaveData.Instance.NowLevel);
        Run("click btn_OneMore", "wait 0.1");
        Assert.Equal("LoadScene", Scene);

        // Reloading the results scene shows btn_FailBack, which leads to the level select.
        Manager.LoadScene("Balance");
        Run("wait 1", "click btn_FailBack", "wait 0.1");
        Assert.Equal("Select", Scene);
    }

    [Fact]
    public void ProgressIsSavedOnQuitAndPauseAndReadOnTheNextStart()
    {
        Run("wait 0.1");
        // Gold on level 1 (30) unlocks level 2; quit must write the save so the following Start
        // reads it back.
        Results(1, 30);
        Run("quit");

        Start();
        Run("wait 0.1", "click btn_Play", "wait 0.1");
        Assert.Equal(2, SaveData.Instance.NowLevel);
        // Tile 2 now shows the current-level sprite, and the image named Medal shows gold.
        Assert.Equal("BlueTarget", Find<Button>("2").GetComponent<Image>().sprite.name);
        Assert.Equal("GoldMedal", Find<Image>("Medal").sprite.name);

        // A pause also writes the save: the gold value set just before appears in the JSON file.
        SaveData.Instance.PlayerGold = 7;
        Run("pause");
        Assert.Contains("\"PlayerGold\":7", File.ReadAllText(Path.Combine(DataPath, "Save", "SaveData.json")));
    }

    [Fact]
    public void SoundsComeFromThePoolWithTheirMuteAndVolume()
    {
        Run("wait 0.1");
        AudioManager audio = MonoSingleton<AudioManager>.Instance;
        // A Click effect plays from a pooled object, and that object is deactivated by 0.3 s
        // later.
        audio.PlaySound(AudioType.Click);
        AudioSource effect = System.Array.Find(Object.FindObjectsOfType<AudioSource>(), a => a.clip.name == "Click");
        Assert.True(effect.isPlaying);
        Run("wait 0.3");
        Assert.False(effect.gameObject.activeSelf);

        // The next effect reuses the same pooled object with the new clip.
        audio.PlaySound(AudioType.Shot);
        Assert.True(effect.gameObject.activeSelf);
        Assert.Equal("Shot", effect.clip.name);
        // The effect volume applies to the pooled source; muting drives it to 0.
        audio.ChangeEffectVolume(0.5f);
        Assert.Equal(0.5f, effect.volume);
        audio.MuteEffect(true);
        Assert.Equal(0, effect.volume);
        // Playing another effect while muted adds no AudioSource.
        int sources = Object.FindObjectsOfType<AudioSource>().Length;
        audio.PlaySound(AudioType.Goal);
        Assert.Equal(sources, Object.FindObjectsOfType<AudioSource>().Length);

        AudioSource bgm = System.Array.Find(Object.FindObjectsOfType<AudioSource>(), a => a.clip.name == "MainBgm");
        // The music source follows the volume setting until muted; while muted, a volume change
        // keeps it at 0.
        audio.ChangeBgmVolume(0.25f);
        Assert.Equal(0.25f, bgm.volume);
        audio.MuteBgm(true);
        Assert.Equal(0, bgm.volume);
        audio.ChangeBgmVolume(0.5f);
        Assert.Equal(0, bgm.volume);
        audio.ChangeBgm(AudioType.Bgm1);
        Assert.Equal("MainBgm", bgm.clip.name);
    }

    [Fact]
    public void UiManagerShowsClosesRemovesAndFindsViewsAndHandlers()
    {
        Run("wait 0.1", "click btn_Play", "wait 0.1");
        UIManager ui = MonoSingleton<UIManager>.Instance;
        // ShowUI creates the view named UI_TestView and registers a handler for it, while the
        // select view's handler stays registered.
        ui.ShowUI("TestView");
        UITestView test = ui.GetUI<UITestView>();
        Assert.Equal("UI_TestView", test.name);
        Assert.NotNull(ui.GetHandler<TestViewHandler>());
        Assert.NotNull(ui.GetHandler<SelectViewHandler>());
        // The view's btn closes it; showing it again reuses the same instance rather than making a
        // new one.
        Run("wait 0.1", "click btn");
        Assert.False(test.gameObject.activeSelf);
        ui.ShowUI("TestView");
        Assert.Same(test, ui.GetUI<UITestView>());
        Assert.True(test.gameObject.activeSelf);

        // Closing the pause view after PauseGame restores time scale 1 and hides the view.
        Manager.PauseGame();
        ui.ShowUI("PauseView");
        Run("wait 0.1", "click btn_Close");
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.GetUI<UIPauseView>().gameObject.activeSelf);

        // ChangeUI opens the target view and hides the view it is called on; CloseUI then hides
        // the target.
        test.ChangeUI("SettingView", true);
        Assert.True(ui.GetUI<UISettingView>().gameObject.activeSelf);
        Assert.False(test.gameObject.activeSelf);
        ui.CloseUI("SettingView");
        Assert.False(ui.GetUI<UISettingView>().gameObject.activeSelf);

        // RemoveUI takes effect after a short wait. Both the view and its handler are then gone
        // from the manager.
        ui.RemoveUI("PauseView");
        Run("wait 0.1");
        Assert.Null(ui.GetUI<UIPauseView>());
        Assert.Null(ui.GetHandler<PauseViewHandler>());
    }

    [Fact]
    public void CamerasOpenLookAndCloseAndFollowTheArrow()
    {
        Play(1);
        Run("wait 4.5");
        Transform target = new GameObject("target").transform;
        target.position = new Vector3(0, 0, 10);
        Camera side = new GameObject("side").AddComponent<Camera>();
        System.Collections.Generic.List<float> scales = new System.Collections.Generic.List<float>();
        // DelayToOpen shows the side camera at once, placed at the local offset and facing the
        // target at (0, 0, 10). It is still open at 2 s and closed by 2.6 s, and the callback has
        // by then been given 1 twice.
        CamearMananger.GetCamearMananger().CamearDataSet(side.transform, target, new Vector3(0, 0, -5), scales.Add).SetOpenTime(0.3f, 3, GamEnum.CamearOpneType.DelayToOpen);
        Assert.True(side.gameObject.activeSelf);
        Assert.Equal(new Vector3(0, 0, -5), side.transform.localPosition);
        Assert.Equal(Vector3.forward, side.transform.forward);
        Run("wait 2");
        Assert.True(side.gameObject.activeSelf);
        Run("wait 0.6");
        Assert.False(side.gameObject.activeSelf);
        Assert.Equal(new float[] { 1, 1 }, scales);

        // DirectlyOpen instead keeps the camera hidden at first and shows it by 0.4 s.
        CamearMananger.GetCamearMananger().CamearDataSet(side.transform, target, new Vector3(0, 0, -5), scales.Add).SetOpenTime(0.3f, 3, GamEnum.CamearOpneType.DirectlyOpen);
        Assert.False(side.gameObject.activeSelf);
        Run("wait 0.4");
        Assert.True(side.gameObject.activeSelf);

        // After a centre shot, one of the two follow cameras is found, each at its own local
        // offset.
        Shoot(540, 960);
        Run("wait 1.2");
        Camera follow = Find<Camera>("FollowCamera1") ?? Find<Camera>("FollowCamera2");
        Assert.Equal(follow.name == "FollowCamera1" ? new Vector3(-0.1f, 0, -0.8f) : new Vector3(-0.1f, 0, -1.4f), follow.transform.localPosition);

        Run("wait 3");
        // A shot above the target puts Camera1 at a local x offset of 0.05 on either side, checked
        // to 4 decimal places.
        Shoot(540, 500);
        Run("wait 1.2");
        Assert.Equal(0.05f, Mathf.Abs(Find<ArrowFollow>("Camera1").transform.localPosition.x), 4);
    }

    /// <summary>
    /// Whether the named object or anything under it moves within the time, seen every quarter second.
    /// </summary>
    bool Moves(string name, float seconds)
    {
        // The pose before the first wait is the baseline, and every later sample is compared with
        // it. |= keeps a single difference even if the object later returns to its start. With
        // seconds 2.5 the loop samples ten times; with 1 it samples four times.
        string first = Pose(name);
        bool moved = false;
        for (float t = 0; t < seconds; t += 0.25f)
        {
            Run("wait 0.25");
            moved |= Pose(name) != first;
        }
        return moved;
    }

    /// <summary>
    /// The local pose of every object under the named one, and how many there are.
    /// </summary>
    static string Pose(string name)
    {
        string pose = "";
        // GameObject.Find only finds active objects, so the named object must exist and be active
        // or this throws. GetComponentsInChildren includes the root itself, and adding or removing
        // an active child changes the string too.
        foreach (Transform t in GameObject.Find(name).transform.GetComponentsInChildren<Transform>())
        {
            pose += t.name + t.localPosition + t.localEulerAngles + t.localScale + ";";
        }
        return pose;
    }
}
