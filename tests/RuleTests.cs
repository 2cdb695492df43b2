/*
 * Pins down the game rules the scenario tests rely on, using small cases driven straight into the
 * results scene, the shooting scene and the select page. Results(level, score) feeds the medal,
 * unlock and ending rules. Play and a held press probe the cancel box, the wind and the aim ray.
 * The tile states, the tween registry, the path movers and the object pool are each checked
 * against worked numbers.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on: medals and unlocking, the end of a match, the cancel box, wind, the select page,
/// the tile states, tween pause and the pool.
/// </summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(30, 1)]
    [InlineData(20, 2)]
    [InlineData(10, 3)]
    public void MedalFollowsTheThresholdsAndUnlocksTheNextLevel(int score, int medal)
    {
        Run("wait 0.1");
        // Level 1's thresholds turn 30 into gold (1), 20 into silver (2) and 10 into copper (3);
        // any medal unlocks level 2.
        Results(1, score);
        Assert.Equal(medal, SaveData.Instance.LevelMedal[0]);
        Assert.Equal(2, SaveData.Instance.NowLevel);
    }

    [Fact]
    public void BelowCopperOrAnOlderLevelLeavesTheSave()
    {
        Run("wait 0.1");
        // 9 is below copper: the fail page shows, no medal is stored and level 2 stays locked.
        Results(1, 9);
        Assert.NotNull(Find<Button>("btn_FailBack"));
        Assert.Equal(0, SaveData.Instance.LevelMedal[0]);
        Assert.Equal(1, SaveData.Instance.NowLevel);

        // Replaying level 1 with level 3 already unlocked stores no medal and keeps the unlocked
        // level at 3, though the Manager still moves on to level 2.
        SaveData.Instance.NowLevel = 3;
        Results(1, 30);
        Assert.Equal(0, SaveData.Instance.LevelMedal[0]);
        Assert.Equal(3, SaveData.Instance.NowLevel);
        Assert.Equal(2, Manager.NowLevel);
    }

    [Fact]
    public void StartAfterTheLastLevelReturnsToSelect()
    {
        Run("wait 0.1");
        // Level 80 is the last tile, so its gold is stored at index 79, and btn_Start has no next
        // level to load and goes to the level select.
        SaveData.Instance.NowLevel = 80;
        Results(80, 30);
        Assert.Equal(1, SaveData.Instance.LevelMedal[79]);
        Run("click btn_Start", "wait 0.1");
        Assert.Equal("Select", Scene);
    }

    [Fact]
    public void InterstitialIsShownAboutHalfTheTime()
    {
        Run("wait 0.1");
        // A new interstitial object in the private field marks a show. Over 100 calls, any count
        // from 30 to 70 shows is accepted as roughly even chance.
        FieldInfo field = typeof(GoogleMobileInterstitialAdScript).GetField("interstitial", BindingFlags.NonPublic | BindingFlags.Instance);
        int shown = 0;
        for (int i = 0; i < 100; i++)
        {
            object ad = field.GetValue(GoogleMobileInterstitialAdScript.Instance);
            Manager.ShowInterstitialAds();
            if (field.GetValue(GoogleMobileInterstitialAdScript.Instance) != ad)
            {
                shown++;
            }
        }
        Assert.InRange(shown, 30, 70);
    }

    [Fact]
    public void RunningOutOfArrowsEndsTheMatchBelowGold()
    {
        Play(1);
        // Five shots above the target each miss. The match stays in the level scene until the
        // fifth arrow, after which the results page offers another try.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal("工地", Scene);
            Shoot(540, 500);
            Run("wait 5");
        }
        Assert.Equal("Balance", Scene);
        Assert.NotNull(Find<Button>("btn_OneMore"));
    }

    [Fact]
    public void CancelBoxIsTwiceTheButtonWithItsEdges()
    {
        Play(1);
        UIStatusView view = MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>();
        // ComputePosition accepts a point up to the button's full size away from its centre on
        // each axis, edges included, so the box is twice the button. For a 100 × 60 button, x from
        // centre − 100 to centre + 100 passes and centre + 101 fails.
        Vector3 centre = view.btn_Cancel.transform.localPosition;
        Vector2 size = view.btn_Cancel.GetComponent<RectTransform>().sizeDelta;
        Assert.True(view.ComputePosition(centre + new Vector3(size.x, size.y, 0)));
        Assert.True(view.ComputePosition(centre - new Vector3(size.x, size.y, 0)));
        Assert.False(view.ComputePosition(centre + new Vector3(size.x + 1, 0, 0)));
        Assert.False(view.ComputePosition(centre - new Vector3(0, size.y + 1, 0)));
    }

    [Fact]
    public void WindIsShownFromLevelElevenOnly()
    {
        Play(10);
        UIStatusView view = MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>();
        // The argument is direction/power. On level 10 the wind readout stays hidden, while the
        // controller's own data still has a direction of 0–4 and a one-decimal power.
        view.SetWindPowerShowData("3/5");
        Assert.False(view.m_windPowerUi.activeSelf);
        Assert.Matches("^[0-4]/[0-9]\\.[0-9]$", ArrowController.Instance.GetDirectionData());

        Play(11);
        view = MonoSingleton<UIManager>.Instance.GetUI<UIStatusView>();
        // From level 11, "3/5" shows the power 5 and turns the wind image to 90°; "0/0" hides the
        // readout again.
        view.SetWindPowerShowData("3/5");
        Assert.True(view.m_windPowerUi.activeSelf);
        Assert.Equal("5", view.m_windPoweSize.text);
        Assert.Equal(90, view.m_windPoweImage.transform.localEulerAngles.z, 3);
        view.SetWindPowerShowData("0/0");
        Assert.False(view.m_windPowerUi.activeSelf);
    }

    /// <summary>
    /// The aim ray of a held shot on a level with the wind turned to the given direction (0: none).
    /// </summary>
    Vector3 AimRay(int level, bool wind)
    {
        Play(level);
        Run("wait 4.5");
        // Rerolls the wind until it matches the request: with wind, any direction but 0; without
        // wind, direction 0.
        while (ArrowController.Instance.GetDirectionData().StartsWith("0") == wind)
        {
            ArrowController.Instance.StartGameRandomWindDirection();
        }
        Run("press 540 960", "wait 2", "release");
        // The ray is private, so reflection reads the direction it held at release.
        return ((Ray)typeof(ArrowController).GetField("ray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ArrowController.Instance)).direction;
    }

    [Fact]
    public void WindBendsTheAimRayFromLevelElevenOnly()
    {
        // A level below 11 ignores the wind, so its ray matches level 11 with no wind, while wind
        // on level 11 bends it.
        Vector3 straight = AimRay(11, false);
        Assert.Equal(straight, AimRay(1, true));
        Assert.NotEqual(straight, AimRay(11, true));
    }

    [Theory]
    [InlineData(16, 1)]
    [InlineData(17, 2)]
    [InlineData(81, 9)]
    public void SelectOpensOnThePageOfTheCurrentLevel(int level, int pagesDown)
    {
        Run("wait 0.1");
        SaveData.Instance.NowLevel = level;
        Run("click btn_Play", "wait 0.1");
        UISelectView view = MonoSingleton<UIManager>.Instance.GetUI<UISelectView>();
        // The scroll offset is counted in item heights: level 16 opens one item down, 17 two and
        // 81 nine.
        float page = view.ItemPool[0].GetComponent<RectTransform>().sizeDelta.y;
        Assert.Equal(page * pagesDown, view.Content.GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void TilesShowMedalsTheCurrentLevelAndLockedLevels()
    {
        Run("wait 0.1");
        SaveData.Instance.LevelMedal[0] = 1;
        SaveData.Instance.LevelMedal[1] = 2;
        SaveData.Instance.LevelMedal[2] = 3;
        // Medals 1, 2 and 3 show gold, silver and copper. Levels 1 and 2 keep the blue target
        // while level 3 shows the red one; level 4 is the current level with no medal, and level 5
        // keeps the locked sprite.
        SaveData.Instance.NowLevel = 4;
        Run("click btn_Play", "wait 0.1");
        string[] expected = { "BlueTarget GoldMedal", "BlueTarget SliverMedal", "RedTarget CopperMedal", "BlueTarget -", "_0035_图层-1201-拷贝 -" };
        for (int i = 0; i < expected.Length; i++)
        {
            Button tile = Find<Button>((i + 1).ToString());
            GameObject medal = tile.transform.GetChild(0).gameObject;
            Assert.Equal(expected[i], tile.GetComponent<Image>().sprite.name + " " + (medal.activeSelf ? medal.GetComponent<Image>().sprite.name : "-"));
        }
        // A locked tile opens no popup; an earned one does.
        Run("click 5");
        Assert.False(MonoSingleton<UIManager>.Instance.GetUI<UISelectView>().SurePage.activeSelf);
        Run("click 3");
        Assert.True(MonoSingleton<UIManager>.Instance.GetUI<UISelectView>().SurePage.activeSelf);
    }

    [Fact]
    public void RegisteredTweensPauseAndPlayAndTheRegistryForgetsDestroyedOnes()
    {
        Run("wait 0.1");
        TwennScale first = new GameObject("first").AddComponent<TwennScale>();
        TwennScale second = new GameObject("second").AddComponent<TwennScale>();
        // The two TwennScale components are registered after a frame.
        first.Scale = second.Scale = new Vector3(3, 3, 3);
        first.Time = second.Time = 2;
        Run("wait 0.1");
        Assert.Equal(2, TweenMananger.Tweens.Count);

        // StopTween freezes every registered tween and PlayTween resumes them.
        TweenMananger.StopTween();
        Vector3 held = second.transform.localScale;
        Run("wait 0.5");
        Assert.Equal(held, second.transform.localScale);
        TweenMananger.PlayTween();
        Run("wait 0.5");
        Assert.NotEqual(held, second.transform.localScale);

        // A destroyed tween drops out of the registry. RemoveAll leaves it null, and Stop and Play
        // must then do nothing rather than throw.
        Object.Destroy(first.gameObject);
        Run("wait 0.1");
        Assert.Equal(new List<TweenStateBasic> { second }, TweenMananger.Tweens);
        TweenMananger.RemoveAll();
        Assert.Null(TweenMananger.Tweens);
        TweenMananger.StopTween();
        TweenMananger.PlayTween();
    }

    [Fact]
    public void PathsRunTheirPeriodCountWithTheCurveOfEachPoint()
    {
        Run("wait 0.1");
        // WaveMoveScript runs its points for MovePeriod passes, each point with its own stop time,
        // move time and ease.
        WaveMoveScript wave = new GameObject("wave").AddComponent<WaveMoveScript>();
        wave.MovePeriod = 2;
        wave.movePos.Add(new WaveMoveScript.moveData { pos = new GameObject("P0").transform, StopTime = 0.5f, moveTime = 1 });
        wave.movePos.Add(new WaveMoveScript.moveData { pos = new GameObject("P1").transform, StopTime = 0.5f, moveTime = 1, Ease = DG.Tweening.Ease.InQuad });
        wave.movePos[1].pos.localPosition = new Vector3(4, 0, 0);
        // PathRoll shares the same two points, with shorter times.
        PathRoll path = new GameObject("path").AddComponent<PathRoll>();
        path.MovePeriod = 2;
        path.movePos.Add(new PathRoll.moveData { pos = wave.movePos[0].pos, StopTime = 0.25f, moveTime = 0.5f });
        path.movePos.Add(new PathRoll.moveData { pos = wave.movePos[1].pos, StopTime = 0.25f, moveTime = 0.5f });

        // Halfway through the move to P1, InQuad has covered a quarter of the way.
        Run("wait 1");
        Assert.InRange(wave.transform.localPosition.x, 0.6f, 1.4f);
        // A pass of the path takes 2 s: it runs a second one.
        Run("wait 2");
        // Unity's overloaded == reports a destroyed component as null, so the path is still alive
        // here and gone once its passes end.
        Assert.True(path != null);
        // Two passes of the wave take 5 s; then it stands at P1.
        Run("wait 2.5");
        Assert.True(path == null);
        // After its passes the wave stays at P1, at x 4, and does not move again.
        Assert.Equal(new Vector3(4, 0, 0), wave.transform.localPosition);
        Run("wait 1");
        Assert.Equal(new Vector3(4, 0, 0), wave.transform.localPosition);
    }

    [Fact]
    public void PoolHandsBackIdleCopiesAndNotThoseDestroyedWithTheirParent()
    {
        Run("wait 0.1");
        GameObjectPool pool = MonoSingleton<GameObjectPool>.Instance;
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Sound/EffectClip");
        Transform parent = new GameObject("parent").transform;
        // CreateObject parents the copy, and makes a new one while the first is still active.
        GameObject copy = pool.CreateObject(prefab, parent);
        Assert.Same(parent, copy.transform.parent);
        Assert.NotSame(copy, pool.CreateObject(prefab, parent));

        // CloseGameObjectDelay deactivates the copy after the delay; only then is it handed back
        // on the next request.
        pool.CloseGameObjectDelay(copy, 0.2f);
        Run("wait 0.1");
        Assert.True(copy.activeSelf);
        Run("wait 0.2");
        Assert.False(copy.activeSelf);
        Assert.Same(copy, pool.CreateObject(prefab, parent));

        // Once the idle copy has been destroyed along with its parent, the pool must hand out a
        // new active object instead.
        pool.CloseGameObjectDelay(copy, 0);
        Run("wait 0.1");
        Object.Destroy(parent.gameObject);
        Run("wait 0.1");
        GameObject fresh = pool.CreateObject(prefab, null);
        Assert.True(fresh != null && fresh.activeSelf);
    }
}
