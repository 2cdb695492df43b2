/*
 * Shows the end-of-stage result screen. Start binds the buttons, records the titles' resting
 * positions and then runs Initial. Initial clears the arrow list, fills the medal thresholds from
 * the stage table, starts the score count-up and picks the success or fail page from the score. On
 * success it also writes the medal to SaveData and advances the unlocked and current levels.
 * Button clicks go straight to the OrderCallback fields, which must be set before any click.
 */
using EvmelioGame;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBalanceView : UIBase
{
    public GameObject page_Success;
    public GameObject page_Fail;
    public GameObject SuccessTitle;
    public GameObject FailTitle;

    public Image SmallStar;
    public Image SuccessMedal;
    public Image FailMedal;

    public Text text_Score;
    public GameObject Gold;
    public GameObject Sliver;
    public GameObject Copper;
    public Text text_Gold;
    public Text text_Sliver;
    public Text text_Copper;

    public Button btn_Start;
    public Button btn_OneMore;
    public Button btn_SuccessBack;
    public Button btn_FailBack;

    public Sprite GoldSprite;
    public Sprite SliverSprite;
    public Sprite CopperSprite;

    private Vector3 initSuccessPos;
    private Vector3 initFailPos;

    public OrderCallback OnClickStart;
    public OrderCallback OnClickOneMore;
    public OrderCallback OnClickBack;

    /// <summary>
    /// 1 for gold, 2 for silver, 3 for copper; stays 0 when no medal was earned.
    /// </summary>
    int WhichMedal = 0;
    int targetScore;
    
    void Start()
    {
        btn_Start.onClick.AddListener(StartGame);
        btn_OneMore.onClick.AddListener(OneMoreTime);
        btn_SuccessBack.onClick.AddListener(Back);
        btn_FailBack.onClick.AddListener(Back);
        // Positions are stored before Initial shifts the titles off-screen, so the slide-in tweens
        // have a target to return to.
        initSuccessPos = SuccessTitle.transform.localPosition;
        initFailPos = FailTitle.transform.localPosition;
        Initial();

        MonoSingleton<GameManager>.Instance.ShowInterstitialAds();
    }

    void StartGame()
    {
        OnClickStart();
    }

    void OneMoreTime()
    {
        OnClickOneMore();
    }

    void Back()
    {
        OnClickBack();
    }

    void Initial()
    {
        MonoSingleton<GameManager>.Instance.ArrowList.Clear();
        MonoSingleton<GameManager>.Instance.CanBanlance = false;

        // NowLevel is 1-based, so level 1 reads index 0; the lookup happens before the level is
        // incremented further down.
        Stage myStage = MonoSingleton<GameManager>.Instance.ReadStageList[MonoSingleton<GameManager>.Instance.NowLevel - 1];
        text_Gold.text = myStage.Gold.ToString();
        text_Sliver.text = myStage.Sliver.ToString();
        text_Copper.text = myStage.Copper.ToString();

        // Threshold texts start transparent and fade in during SmallIconEffect.
        text_Gold.color = new Color(1, 1, 1, 0);
        text_Sliver.color = new Color(1, 1, 1, 0);
        text_Copper.color = new Color(1, 1, 1, 0);

        StartCoroutine("ShowAddScore");

        // With Gold 100, Sliver 60 and Copper 30, a score of 75 picks silver (2), 30 picks copper
        // (3), and 20 matches no branch and leads to the fail page.
        if (MonoSingleton<GameManager>.Instance.NowScore >= myStage.Gold)
        {
            SuccessMedal.sprite = GoldSprite;
            WhichMedal = 1;
        }
        else if (MonoSingleton<GameManager>.Instance.NowScore >= myStage.Sliver && MonoSingleton<GameManager>.Instance.NowScore < myStage.Gold)
        {
            SuccessMedal.sprite = SliverSprite;
            WhichMedal = 2;
        }
        else if (MonoSingleton<GameManager>.Instance.NowScore >= myStage.Copper && MonoSingleton<GameManager>.Instance.NowScore < myStage.Sliver)
        {
            SuccessMedal.sprite = CopperSprite;
            WhichMedal = 3;
        }

        if (MonoSingleton<GameManager>.Instance.NowScore < myStage.Copper)
        {
            FailMedal.transform.localScale = new Vector3(2, 2, 2);
            // The title starts 1000 units left of its resting spot and slides back with an
            // overshooting ease.
            FailTitle.transform.localPosition = new Vector3(-1000, 0, 0) + FailTitle.transform.localPosition;
            page_Fail.SetActive(true);
            FailTitle.transform.DOLocalMove(initFailPos, 0.5f).SetEase(Ease.OutBack);
            FailMedal.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBounce);
            FailMedal.DOFade(1, 0.5f);
            StartCoroutine(SmallIconEffect());
        }
        else
        {
            SuccessMedal.transform.localScale = new Vector3(2, 2, 2);
            SuccessMedal.color = new Color(SuccessMedal.color.r, SuccessMedal.color.g, SuccessMedal.color.b, 0);
            SmallStar.color = new Color(1, 1, 1, 0);
            SuccessTitle.transform.localPosition = new Vector3(-1000, 0, 0) + SuccessTitle.transform.localPosition;
            page_Success.SetActive(true);
            MonoSingleton<AudioManager>.Instance.ChangeBgm(AudioType.Medal, false);
            SuccessTitle.transform.DOLocalMove(initSuccessPos, 0.5f).SetEase(Ease.OutBack);
            SuccessMedal.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBounce);
            // Three full turns about the Y axis over one second.
            DOTween.To(() => { return SuccessMedal.transform.localEulerAngles; }, x => SuccessMedal.transform.localEulerAngles = x, new Vector3(0, 360 * 3, 0), 1);
            SmallStar.DOFade(1, 0.5f);
            SuccessMedal.DOFade(1, 0.5f);
            //如果当前解锁关卡小于了正打的，更新奖牌情况
            if (MonoSingleton<GameManager>.Instance.NowLevel >= SaveData.Instance.NowLevel)
            {
                // The medal is recorded only when the played level is at or beyond the unlocked
                // one, so replaying an earlier level leaves its stored medal unchanged.
                SaveData.Instance.LevelMedal[MonoSingleton<GameManager>.Instance.NowLevel - 1] = WhichMedal;
            }

            if (MonoSingleton<GameManager>.Instance.NowLevel == SaveData.Instance.NowLevel)
            {
                // Clearing the highest unlocked level unlocks the next one.
                SaveData.Instance.NowLevel++;
            }
            // Advances the current level on every success, so the next stage follows the one just
            // played.
            MonoSingleton<GameManager>.Instance.NowLevel++;
            StartCoroutine(SmallIconEffect());
        }
    }

    IEnumerator SmallIconEffect()
    {
        // Each icon spins two turns while its text fades in, the three starting 0.1 seconds apart.
        DOTween.To(() => { return Gold.transform.localEulerAngles; }, x => Gold.transform.localEulerAngles = x, new Vector3(0, 360 * 2, 0), 0.3f).SetEase(Ease.Linear);
        text_Gold.DOFade(1, 0.3f);
        yield return new WaitForSeconds(0.1f);
        DOTween.To(() => { return Sliver.transform.localEulerAngles; }, x => Sliver.transform.localEulerAngles = x, new Vector3(0, 360 * 2, 0), 0.3f).SetEase(Ease.Linear);
        text_Sliver.DOFade(1, 0.3f);
        yield return new WaitForSeconds(0.1f);
        DOTween.To(() => { return Copper.transform.localEulerAngles; }, x => Copper.transform.localEulerAngles = x, new Vector3(0, 360 * 2, 0), 0.3f).SetEase(Ease.Linear);
        text_Copper.DOFade(1, 0.3f);
    }

    IEnumerator ShowAddScore()
    {
        targetScore = MonoSingleton<GameManager>.Instance.NowScore;

        // Aims at roughly 20 ticks: a score of 50 gives step 2.5, truncated to 2, so i runs 2, 4,
        // … 50 over 25 ticks of 0.02 seconds; scores under 20 count by one.
        float step = targetScore < 20 ? 1 : ((float)targetScore / 20);
        Debug.LogError(step + "   ..... " + (int)step);
        int i = 0;
        while(true)
        {
            if (i < targetScore)
            {
                i += (int)step;
                text_Score.text = i.ToString();
            }
            else
            {
                // Once i reaches the target the exact score is shown and the coroutine stops
                // itself; stopping by name works because Initial started it by name.
                i = MonoSingleton<GameManager>.Instance.NowScore;
                text_Score.text = i.ToString();

                StopCoroutine("ShowAddScore");
            }
            yield return new WaitForSeconds(0.02f);
        }
    }
}
