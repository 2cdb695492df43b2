/*
 * Wires the stage-select view's callbacks. Settings opens SettingView, four other buttons only
 * reveal a shared TipsPage that CloseTips hides, and choosing a stage parses its number from the
 * clicked object's name, stores it in GameManager.NowLevel, fills SurePage with that stage's Gold,
 * Sliver and Copper values and starts the view's init effect. CloseSure stops that effect and
 * returns the page to its hidden, all-transparent state; Play loads LoadScene, leaving NowLevel as
 * the last stage chosen.
 */
using HK;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选关界面事件处理类 
/// </summary>
public class SelectViewHandler : UIHandler
{
    public UISelectView View;
    public SelectViewHandler(UIBase component) : base(component)
    {
        // The cast throws InvalidCastException if the component is not a UISelectView.
        View = (UISelectView)component;
        View.OnClickSetting = ClickSetting;
        View.OnClickPvp = ClickPvp;
        View.OnClickEquip = ClickEquip;
        View.OnClickChart = ClickChart;
        View.OnClickShop = ClickShop;
        View.OnClickCloseTips = CloseTips;
        View.OnClickCloseSure = CloseSure;

        /*选关卡*/
        View.OnClickSelectStage = SelectStage;

        View.OnClickPlay = StartGame;
    }
    void ClickSetting()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        MonoSingleton<UIManager>.Instance.ShowUI("SettingView");
    }
    void ClickPvp()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        // Pvp, Equip, Chart and Shop all just play the click and show the same TipsPage.
        View.TipsPage.SetActive(true);
    }
    void ClickEquip()
    {


        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        View.TipsPage.SetActive(true);
    }

    void ClickChart()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        View.TipsPage.SetActive(true);
    }
    void ClickShop()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        View.TipsPage.SetActive(true);
    }
    void CloseTips()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        View.TipsPage.SetActive(false);
    }
    void CloseSure()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
 
        // Stops the effect, then restores exactly the state SelectStage sets before starting it:
        // page hidden, all nine images and six texts at alpha 0, the three Gold, Sliver and Copper
        // images at scale 2, and Play invisible and disabled.
        View.StopInitEffect();

        View.SurePage.SetActive(false);
        // Graphic.color is a struct property, so each element gets a new Color keeping its RGB
        // with alpha 0; the object stays in place but invisible.
        View.GoldLight.color = new Color(View.GoldLight.color.r, View.GoldLight.color.g, View.GoldLight.color.b, 0);
        View.SliverLight.color = new Color(View.SliverLight.color.r, View.SliverLight.color.g, View.SliverLight.color.b, 0);
        View.CopperLight.color = new Color(View.CopperLight.color.r, View.CopperLight.color.g, View.CopperLight.color.b, 0);

        View.GoldImage.color = new Color(View.GoldImage.color.r, View.GoldImage.color.g, View.GoldImage.color.b, 0);
        View.SliverImage.color = new Color(View.SliverImage.color.r, View.SliverImage.color.g, View.SliverImage.color.b, 0);
        View.CopperImage.color = new Color(View.CopperImage.color.r, View.CopperImage.color.g, View.CopperImage.color.b, 0);

        View.GoldBgImage.color = new Color(View.GoldBgImage.color.r, View.GoldBgImage.color.g, View.GoldBgImage.color.b,0);
        View.SliverBgImage.color = new Color(View.SliverBgImage.color.r, View.SliverBgImage.color.g, View.SliverBgImage.color.b, 0);
        View.CopperBgImage.color = new Color(View.CopperBgImage.color.r, View.CopperBgImage.color.g, View.CopperBgImage.color.b, 0);

        View.GoldImage.transform.localScale = new Vector3(2, 2, 2);
        View.SliverImage.transform.localScale = new Vector3(2, 2, 2);
        View.CopperImage.transform.localScale = new Vector3(2, 2, 2);

        View.text_GoldScore.color = new Color(View.text_GoldScore.color.r, View.text_GoldScore.color.g, View.text_GoldScore.color.b, 0);
        View.text_SliverScore.color = new Color(View.text_SliverScore.color.r, View.text_SliverScore.color.g, View.text_SliverScore.color.b, 0);
        View.text_CopperScore.color= new Color(View.text_CopperScore.color.r, View.text_CopperScore.color.g, View.text_CopperScore.color.b, 0);

        View.text_Score1.color = new Color(View.text_Score1.color.r, View.text_Score1.color.g, View.text_Score1.color.b, 0);
        View.text_Score2.color = new Color(View.text_Score2.color.r, View.text_Score2.color.g, View.text_Score2.color.b, 0);
        View.text_Score3.color = new Color(View.text_Score3.color.r, View.text_Score3.color.g, View.text_Score3.color.b, 0);

        // Play is hidden by its Image alpha and blocked by interactable, which are separate
        // settings, so both are reset.
        View.btn_Play.GetComponent<Image>().color = new Color(1, 1, 1, 0);

        View.btn_Play.interactable = false;
       
    }

    void SelectStage()
    {
        // Reads the button the EventSystem marked selected by this click.
        GameObject obj = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        // The object's name must be a plain integer, the 1-based stage number; int.Parse throws
        // FormatException otherwise, and it runs before the sprite check, so even ignored buttons
        // need a numeric name.
        int i= int.Parse(obj.transform.name);
        // A button whose sprite's ToString contains this name is ignored: no sound, no reset, no
        // page.
        if (obj.transform.GetComponent<Image>().sprite.ToString().Contains("_0035_图层-1201-拷贝"))
        {
            return;
        }
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);

      
        // Same reset as CloseSure, so picking a stage while the page is open starts each element
        // from invisible again.
        View.GoldLight.color = new Color(View.GoldLight.color.r, View.GoldLight.color.g, View.GoldLight.color.b, 0);
        View.SliverLight.color = new Color(View.SliverLight.color.r, View.SliverLight.color.g, View.SliverLight.color.b, 0);
        View.CopperLight.color = new Color(View.CopperLight.color.r, View.CopperLight.color.g, View.CopperLight.color.b, 0);

        View.GoldImage.color = new Color(View.GoldImage.color.r, View.GoldImage.color.g, View.GoldImage.color.b, 0);
        View.SliverImage.color = new Color(View.SliverImage.color.r, View.SliverImage.color.g, View.SliverImage.color.b, 0);
        View.CopperImage.color = new Color(View.CopperImage.color.r, View.CopperImage.color.g, View.CopperImage.color.b, 0);

        View.GoldBgImage.color = new Color(View.GoldBgImage.color.r, View.GoldBgImage.color.g, View.GoldBgImage.color.b, 0);
        View.SliverBgImage.color = new Color(View.SliverBgImage.color.r, View.SliverBgImage.color.g, View.SliverBgImage.color.b, 0);
        View.CopperBgImage.color = new Color(View.CopperBgImage.color.r, View.CopperBgImage.color.g, View.CopperBgImage.color.b, 0);

        View.GoldImage.transform.localScale = new Vector3(2, 2, 2);
        View.SliverImage.transform.localScale = new Vector3(2, 2, 2);
        View.CopperImage.transform.localScale = new Vector3(2, 2, 2);

        View.text_GoldScore.color = new Color(View.text_GoldScore.color.r, View.text_GoldScore.color.g, View.text_GoldScore.color.b, 0);
        View.text_SliverScore.color = new Color(View.text_SliverScore.color.r, View.text_SliverScore.color.g, View.text_SliverScore.color.b, 0);
        View.text_CopperScore.color = new Color(View.text_CopperScore.color.r, View.text_CopperScore.color.g, View.text_CopperScore.color.b, 0);

        View.text_Score1.color = new Color(View.text_Score1.color.r, View.text_Score1.color.g, View.text_Score1.color.b, 0);
        View.text_Score2.color = new Color(View.text_Score2.color.r, View.text_Score2.color.g, View.text_Score2.color.b, 0);
        View.text_Score3.color = new Color(View.text_Score3.color.r, View.text_Score3.color.g, View.text_Score3.color.b, 0);


        View.text_Stage.text =  i.ToString();
        // NowLevel is set before the lookup below, so it already holds i if that lookup throws.
        MonoSingleton<GameManager>.Instance.NowLevel = i;

        // Stage numbers start at 1 and the list at 0: e.g. name "12" reads ReadStageList[11]; 0 or
        // a number past the list's end throws.
        Stage sta = MonoSingleton<GameManager>.Instance.ReadStageList[i - 1];
        View.text_GoldScore.text = sta.Gold.ToString();
        View.text_SliverScore.text = sta.Sliver.ToString();
        View.text_CopperScore.text = sta.Copper.ToString();

        View.btn_Play.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        // Play opens hidden and disabled each time; nothing in this method enables it.
        View.btn_Play.interactable = false;

        View.SurePage.SetActive(true);
        View.StartIenumInitEffect();
    }

    void StartGame()
    {
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Click);
        // Loads LoadScene with whatever level SelectStage last stored in NowLevel.
        MonoSingleton<GameManager>.Instance.LoadScene("LoadScene");
    }
}
