/*
 * Builds the stage select screen. Start binds each button to a private method that calls the
 * matching OrderCallback field. InfoInit then fills the player info from SaveData and the level
 * table, configures the ScrollList and binds every stage button it finds. InitEffect is a
 * staggered fade-in for the confirm page's medal panel, started and stopped from outside through
 * StartIenumInitEffect and StopInitEffect.
 */
using Assets.UI;
using EvmelioGame;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISelectView : UIBase
{
    public GameObject BgPool;

    public Image Avatar;
    public Slider LevelSlider;
    public Text PlayerName;
    public Text LevelText;
    public Text LevelBiText;
    public Text Gold;

    public GameObject BoxPool;

    public GameObject TipsPage;
    public GameObject SurePage;
    public Text text_GoldScore;
    public Text text_SliverScore;
    public Text text_CopperScore;
    public Text text_Score1;
    public Text text_Score2;
    public Text text_Score3;
    public Text text_Stage;

    public GameObject BgScrollView;
    public GameObject Content;
    /// <summary>
    /// Filled by InfoInit from the scroll content's items; ButtonPool holds their stage buttons in
    /// order.
    /// </summary>
    public List<GameObject> ItemPool;
    public List<Button> ButtonPool;
    private ScrollList scrollList;
    public Button[] BoxButton;
    public Button btn_Setting;
    public Button btn_Pvp;
    public Button btn_Equip;
    public Button btn_Chart;
    public Button btn_Shop;
    public Button btn_TipsClose;
    public Button btn_SureClose;
    public Button btn_Play;
    public Button btn_Select;

    public Image GoldLight;
    public Image SliverLight;
    public Image CopperLight;
    public Image GoldBgImage;
    public Image SliverBgImage;
    public Image CopperBgImage;
    public Image GoldImage;
    public Image SliverImage;
    public Image CopperImage;

    public OrderCallback OnClickPvp;
    public OrderCallback OnClickSetting;
    public OrderCallback OnClickEquip;
    public OrderCallback OnClickChart;
    public OrderCallback OnClickShop;
    public OrderCallback OnClickCloseTips;
    public OrderCallback OnClickSelectStage;
    public OrderCallback OnClickCloseSure;
    public OrderCallback OnClickPlay;

    public Sprite BlueTarget;
    public Sprite RedTarget;

    void Start()
    {
        btn_Setting.onClick.AddListener(SettingFunc);
        btn_Pvp.onClick.AddListener(PvpFunc);
        btn_Equip.onClick.AddListener(EquipFunc);
        btn_Chart.onClick.AddListener(ChartFunc);
        btn_Shop.onClick.AddListener(ShopFunc);
        btn_TipsClose.onClick.AddListener(CloseTips);
        // Clicking the tips page backdrop closes it just like its close button; the sure page
        // below works the same way.
        TipsPage.GetComponent<Button>().onClick.AddListener(CloseTips);

        btn_SureClose.onClick.AddListener(CloseSurePage);
        SurePage.GetComponent<Button>().onClick.AddListener(CloseSurePage);

        btn_Play.onClick.AddListener(PlayGame);
        // Content is looked up here, replacing any Inspector value, because InfoInit reads its
        // children.
        Content = BgScrollView.transform.Find("Viewport/Content").gameObject;

        InfoInit();
        MonoSingleton<AudioManager>.Instance.ChangeBgm(AudioType.MainBgm, true);
    }

    void PvpFunc()
    {
        OnClickPvp();
    }
    void SettingFunc()
    {
        OnClickSetting();
    }

    void EquipFunc()
    {
        OnClickEquip();
    }

    void ChartFunc()
    {
        OnClickChart();
    }

    void ShopFunc()
    {
        OnClickShop();
    }

    void CloseTips()
    {
        OnClickCloseTips();
    }

    void SelectStage()
    {
        OnClickSelectStage();
    }

    void CloseSurePage()
    {
        OnClickCloseSure();
    }

    void PlayGame()
    {
        OnClickPlay();
    }

    void InfoInit()
    {
        LevelText.text = SaveData.Instance.Level.ToString();
        PlayerName.text = SaveData.Instance.PlayerName.ToString();
        // Level is 1-based, so level 1 reads the first entry of the level table.
        LevelSlider.value = SaveData.Instance.Exp / MonoSingleton<GameManager>.Instance.ReadLevelList[SaveData.Instance.Level-1].Target;
        Gold.text = SaveData.Instance.PlayerGold.ToString();

        scrollList = BgScrollView.GetComponent<ScrollList>();
        scrollList.SetArrangement(1);
        scrollList.SetHorizontal(0);
        scrollList.SetVertical(0);
        scrollList.MaxPerLine = 1;
        scrollList.Child = Resources.Load<GameObject>("Prefabs/Item/Item");
        scrollList.ViewPort = BgScrollView.GetComponent<RectTransform>().sizeDelta;

        // Eight stages per page, rounded up: NowLevel 10 gives nowpage 1 and overpage 2, so
        // nowpage becomes 2; NowLevel 16 gives 2 with overpage 0 and stays 2.
        int nowpage = SaveData.Instance.NowLevel / 8;
        int overpage = SaveData.Instance.NowLevel % 8;

        nowpage = overpage == 0 ? nowpage : nowpage + 1;
        scrollList.ChildCount = 10;
        // Passes the zero-based page index, an offset of one item height per earlier page, and the
        // remainder overpage.
        scrollList.SetDetalPos(nowpage - 1, new Vector2(0, scrollList.Child.transform.GetComponent<RectTransform>().sizeDelta.y * (nowpage - 1)), overpage);

        // Collects whatever items Content holds at this point.
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            ItemPool.Add(Content.transform.GetChild(i).gameObject);
            // Every child of an item except its last two is taken as a stage button; an item with
            // 6 children adds 4 buttons.
            for (int j = 0; j < ItemPool[i].transform.childCount - 2; j++)
            {
                ButtonPool.Add(ItemPool[i].transform.GetChild(j).GetComponent<Button>());
            }

        }

        // Buttons are named 1, 2, 3 … in collection order before SetStatus runs, and all share
        // SelectStage as their click listener.
        for (int i = 0; i < ButtonPool.Count; i++)
        {
            ButtonPool[i].onClick.AddListener(SelectStage);
            ButtonPool[i].name = (i + 1).ToString();
            ButtonPool[i].GetComponent<BgItemScript>().SetStatus();
        }
    }

    public void StartIenumInitEffect()
    {
        StartCoroutine(InitEffect());
    }

    public void StopInitEffect()
    {
        // Stops every coroutine on this component, not just InitEffect.
        StopAllCoroutines();
    }

    IEnumerator InitEffect()
    {
        // The sure page backdrop cannot close the page while the effect runs; it is re-enabled at
        // the end.
        SurePage.GetComponent<Button>().interactable = false;

        // Each step starts a 0.5 second fade and then waits 0.1 seconds, so the elements overlap
        // in a cascade of twelve waits, about 1.2 seconds.
        GoldLight.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        SliverLight.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        CopperLight.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        GoldImage.DOFade(1, 0.5f);
        GoldImage.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBounce);
        yield return new WaitForSeconds(0.1f);
        SliverImage.DOFade(1, 0.5f);
        SliverImage.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBounce);
        yield return new WaitForSeconds(0.1f);
        CopperImage.DOFade(1, 0.5f);
        CopperImage.transform.DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBounce);
        yield return new WaitForSeconds(0.1f);
        GoldBgImage.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        SliverBgImage.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        CopperBgImage.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        text_GoldScore.DOFade(1, 0.5f);
        text_Score1.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        text_SliverScore.DOFade(1, 0.5f);
        text_Score2.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);
        text_CopperScore.DOFade(1, 0.5f);
        text_Score3.DOFade(1, 0.5f);
        yield return new WaitForSeconds(0.1f);

        // Play becomes usable only once the cascade has finished.
        btn_Play.interactable = true;
        btn_Play.GetComponent<Image>().DOFade(1, 0.5f);

        SurePage.GetComponent<Button>().interactable = true;
    }
}
