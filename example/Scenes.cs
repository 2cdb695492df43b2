/*
 * Builds each of the five scenes in code for the engine to load. Each method creates its root
 * objects inactive through Build.Root, wires view and controller fields to children it makes, adds
 * an event system and ends with Activate, so every root turns on together only after its fields
 * are set. Menu, Select, Loading and Balance are each a canvas with one view. Site also builds the
 * world, the camera rig, the arrow controller and a red-dot overlay, and links them to the status
 * view.
 */
using Assets.UI;
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// The five scenes, built as the editor holds them.
    /// </summary>
    public static class Scenes
    {
        public static void Menu()
        {
            GameObject manager = Root("GameManager");
            manager.AddComponent<GameManager>();
            manager.AddComponent<SaveManager>();
            // global:: selects the type named example in the global namespace, not one inside
            // Host.
            manager.AddComponent<global::example>();
            // UrlMananager is an empty root with no components.
            Root("UrlMananager");
            GameObject view = Canvas("MainView");
            UIMainView main = View<UIMainView>(view, "MainView");
            main.Logo = Img("Logo", view, 0, 500).gameObject;
            // Only the width is passed, so the play button is 400 wide and keeps Btn's default
            // height of 160.
            main.btn_Play = Btn("btn_Play", view, 0, -300, 400);
            Root("GoogleMobileBanner").AddComponent<GoogleMobileBannerScript>();
            Root("GoogleMobileInterstitialAd").AddComponent<GoogleMobileInterstitialAdScript>();
            EventSystem();
            Activate();
        }

        public static void Select()
        {
            GameObject view = Canvas("SelectView");
            UISelectView v = View<UISelectView>(view, "SelectView");
            // BgPool and BoxPool are empty UI holders handed to the view.
            v.BgPool = Ui("BgPool", view, 0, 0, 1080, 1920);
            v.Avatar = Img("Avatar", view, -440, 860);
            v.PlayerName = Txt("PlayerName", view, -240, 880);
            v.LevelText = Txt("LevelText", view, -240, 820);
            v.LevelBiText = Txt("LevelBiText", view, 0, 820);
            v.LevelSlider = Sld("LevelSlider", view, -100, 780, 400);
            v.Gold = Txt("Gold", view, 300, 880);
            v.BoxPool = Ui("BoxPool", view, 0, -800, 1080, 200);
            v.BgScrollView = Ui("BgScrollView", view, 0, 0, 1080, 1400);
            v.BgScrollView.AddComponent<ScrollList>();
            // Content sits under Viewport, which sits under BgScrollView; all three are 1080 by
            // 1400, and the scroll list goes on BgScrollView.
            v.Content = Ui("Content", Ui("Viewport", v.BgScrollView, 0, 0, 1080, 1400), 0, 0, 1080, 1400);
            v.btn_Setting = Btn("btn_Setting", view, 460, 880, 100, 100);
            v.btn_Pvp = Btn("btn_Pvp", view, -400, -860);
            v.btn_Equip = Btn("btn_Equip", view, -200, -860);
            v.btn_Chart = Btn("btn_Chart", view, 0, -860);
            v.btn_Shop = Btn("btn_Shop", view, 200, -860);
            v.btn_Select = Btn("btn_Select", view, 400, -860);
            // TipsPage and SurePage are full-screen and start inactive, each with its own Image
            // and Button covering the whole 1080 by 1920.
            GameObject tips = Ui("TipsPage", view, 0, 0, 1080, 1920).Off();
            tips.AddComponent<Image>();
            tips.AddComponent<Button>();
            v.TipsPage = tips;
            Txt("TipsText", tips, 0, 0, "Coming soon");
            v.btn_TipsClose = Btn("btn_TipsClose", tips, 360, 300, 100, 100);
            GameObject sure = Ui("SurePage", view, 0, 0, 1080, 1920).Off();
            sure.AddComponent<Image>();
            sure.AddComponent<Button>();
            v.SurePage = sure;
            v.text_Stage = Txt("text_Stage", sure, 0, 420);
            v.GoldLight = Img("GoldLight", sure, -300, 200);
            v.SliverLight = Img("SliverLight", sure, 0, 200);
            v.CopperLight = Img("CopperLight", sure, 300, 200);
            v.GoldBgImage = Img("GoldBgImage", sure, -300, 0);
            v.SliverBgImage = Img("SliverBgImage", sure, 0, 0);
            v.CopperBgImage = Img("CopperBgImage", sure, 300, 0);
            // The medal images take the same positions as the lights above them, and the
            // background images sit 200 lower.
            v.GoldImage = Img("GoldImage", sure, -300, 200, Spr("GoldMedal"));
            v.SliverImage = Img("SliverImage", sure, 0, 200, Spr("SliverMedal"));
            v.CopperImage = Img("CopperImage", sure, 300, 200, Spr("CopperMedal"));
            v.text_Score1 = Txt("text_Score1", sure, -300, 100, "Gold");
            v.text_Score2 = Txt("text_Score2", sure, 0, 100, "Silver");
            v.text_Score3 = Txt("text_Score3", sure, 300, 100, "Copper");
            v.text_GoldScore = Txt("text_GoldScore", sure, -300, 0);
            v.text_SliverScore = Txt("text_SliverScore", sure, 0, 0);
            v.text_CopperScore = Txt("text_CopperScore", sure, 300, 0);
            v.btn_Play = Btn("btn_Play", sure, 0, -300, 400);
            v.btn_SureClose = Btn("btn_SureClose", sure, 400, 420, 100, 100);
            v.BlueTarget = Spr("BlueTarget");
            v.RedTarget = Spr("RedTarget");
            EventSystem();
            Activate();
        }

        public static void Loading()
        {
            GameObject view = Canvas("LoadSceneView");
            // The loading view's only wired field is its 900-wide progress slider.
            View<UILoadSceneView>(view, "LoadSceneView").processBar = Sld("processBar", view, 0, -600, 900);
            EventSystem();
            Activate();
        }

        /// <summary>
        /// The shooting scene "工地": the bow looks along +z from (0, 1.5, 0); the level is placed at
        /// Model/TargetPool/ZeroPos, the world origin.
        /// </summary>
        public static void Site()
        {
            GameObject model = Root("Model");
            // ZeroPos has no offset under TargetPool and Model, so it is the world origin where
            // the level is placed.
            Go("ZeroPos", Go("TargetPool", model));
            // This floor and wall are larger than each level's own: 400 wide, with the wall at z
            // 130 against a level's 110.
            Block("Floor", model, "Floor", new Vector3(0, -5, 60), new Vector3(400, 10, 300));
            Block("Wall", model, "Wall", new Vector3(0, 40, 130), new Vector3(400, 100, 10));

            GameObject character = Root("Character");
            // The character stands half a unit behind the aim camera.
            character.transform.localPosition = new Vector3(0, 0, -0.5f);
            character.Anim("Take 001");
            character.AddComponent<CharacterControl>();

            // Every camera shares one parent, so the fly-in cameras can move to the aim camera's pose.
            GameObject cameras = Root("Cameras");
            // The aim camera starts disabled on an active object, at eye height 1.5. TargetPoint
            // sits half a unit ahead of it along +z.
            Camera aim = Go("CharactorCamera", cameras, 0, 1.5f, 0).AddComponent<Camera>();
            aim.enabled = false;
            aim.fieldOfView = 62.5f;
            GameObject targetPoint = Go("TargetPoint", aim.gameObject, 0, 0, 0.5f);
            GameObject[] fly = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // Fly-in cameras stand at x -8, 0 and 8, 8 up and 12 back, all pitched 25 down.
                // The yaw 30 - 30 * i gives 30, 0 and -30, so the left camera turns right toward
                // the middle and the right one turns left.
                fly[i] = Go("InitCamera" + i, cameras, -8 + 8 * i, 8, -12).Off();
                fly[i].transform.localEulerAngles = new Vector3(25, 30 - 30 * i, 0);
                fly[i].AddComponent<Camera>();
            }
            Camera[] pool = new Camera[2];
            for (int i = 0; i < 2; i++)
            {
                // Pool cameras stand at x 4 and -4, 4 up and 8 ahead, both aimed at (0, 1.5, 20),
                // the board's center in a level placed at ZeroPos.
                pool[i] = Go("CameraPool" + i, cameras, 4 - 8 * i, 4, 8).Off().AddComponent<Camera>();
                pool[i].transform.LookAt(new Vector3(0, 1.5f, 20));
            }
            GameObject flank = Go("camear", cameras).Off();
            flank.AddComponent<Camera>();
            // Among all these cameras, only UICamera starts both active and enabled.
            Camera ui = Go("UICamera", cameras).AddComponent<Camera>();

            GameObject arrows = Root("ArrowController");
            ArrowController ac = arrows.AddComponent<ArrowController>();
            // The arrow must be built before the Find that follows, which looks up FollowCamera1
            // among its children. Transform.Find finds that child even though it is inactive.
            ac.Arrow = Arrow(arrows);
            ac.FollowCamera = ac.Arrow.transform.Find("FollowCamera1").gameObject;
            Go("exit", arrows, 0.1f, 1.4f, 0.3f);
            ac.arrowAni = Go("arrowAni", arrows, 0.1f, 1.4f, 0.6f).transform;
            ac.Gong = Go("Gong", arrows, 0.1f, 1.4f, 0.7f);
            // Xian1 and Xian2 hang 0.3 above and 0.3 below Gong.
            ac.Xian1 = Go("Xian1", ac.Gong, 0, 0.3f, 0);
            ac.Xian2 = Go("Xian2", ac.Gong, 0, -0.3f, 0);
            // ArrowPool is its own root, outside the controller.
            ac.ArrowPool = Root("ArrowPool");
            ac.CharactorCamera = aim;
            ac.CharactorObj = character;
            ac.UICamera = ui;
            ac.TargetPoint = targetPoint;
            ac.camear = flank.transform;

            GameObject view = Canvas("StatusView");
            // Canvas returns the view, so the view's parent is the canvas itself.
            GameObject canvas = view.transform.parent.gameObject;
            ac.UICanvas = canvas;
            // StartPosObj and LastPosObj are default 100 by 100 UI objects placed directly on the
            // canvas.
            ac.StartPosObj = Ui("StartPosObj", canvas);
            ac.LastPosObj = Ui("LastPosObj", canvas);
            UIStatusView v = View<UIStatusView>(view, "StatusView");
            v.InitCameraPool = fly;
            v.CharactorCamera = aim.gameObject;
            v.CameraPool = pool;
            v.text_Stage = Txt("text_Stage", view, -440, 880);
            v.text_NowScore = Txt("text_NowScore", view, -100, 880);
            v.text_TargetScore = Txt("text_TargetScore", view, 100, 880);
            v.text_Quan = Txt("text_Quan", view, 300, 880);
            v.text_windPower = Txt("text_windPower", view, 420, 700);
            v.slider_Score = Sld("slider_Score", view, 0, 800, 600);
            // The three medal marks all start at (0, 30) on the score slider.
            v.image_Copper = Img("image_Copper", v.slider_Score.gameObject, 0, 30);
            v.image_Sliver = Img("image_Sliver", v.slider_Score.gameObject, 0, 30);
            v.image_Gold = Img("image_Gold", v.slider_Score.gameObject, 0, 30);
            v.HaveSprite = Spr("ArrowFull");
            v.NoSprite = Spr("ArrowEmpty");
            for (int i = 0; i < 5; i++)
            {
                // Five full-arrow icons, 60 apart from x -480 to -240, run along the bottom of the
                // screen.
                v.ArrowList.Add(Img("ArrowIcon" + i, view, -480 + 60 * i, -880, v.HaveSprite).gameObject);
            }
            v.btn_Pause = Btn("btn_Pause", view, 460, 880, 100, 100);
            v.btn_Cancel = Btn("btn_Cancel", view, 0, -700, 200, 200);
            // The cancel button is built hidden.
            v.btn_Cancel.gameObject.SetActive(false);
            v.StopPage = Ui("StopPage", view, 0, 0, 1080, 1920).Off();
            v.btn_Back = Btn("btn_Back", v.StopPage, 0, 150, 400);
            v.btn_SelectPage = Btn("btn_SelectPage", v.StopPage, 0, -150, 400);
            // The wind display starts inactive and carries a CanvasGroup, a size text and an arrow
            // image.
            v.m_windPowerUi = Ui("WindPower", view, 420, 607, 120, 120).Off();
            v.m_windpowerCanvasGroup = v.m_windPowerUi.AddComponent<CanvasGroup>();
            v.m_windPoweSize = Txt("WindSize", v.m_windPowerUi);
            v.m_windPoweImage = Img("WindArrow", v.m_windPowerUi);

            GameObject dots = Ui("RedDot", canvas);
            RedDotMananger red = dots.AddComponent<RedDotMananger>();
            red.canvas = canvas;
            red.Targte1 = Img("Targte1", dots).gameObject;
            red.Targte2 = Img("Targte2", dots).gameObject;
            // After this line the red dot is shrunk from Img's default 100 square to 20 by 20.
            red.redDot = Img("redDot", dots).gameObject;
            ((RectTransform)red.redDot.transform).sizeDelta = new Vector2(20, 20);
            EventSystem();
            Activate();
        }

        /// <summary>
        /// The arrow kept hidden under the controller; each shot flies a copy of it.
        /// </summary>
        static GameObject Arrow(GameObject parent)
        {
            // The arrow starts inactive, 0.6 ahead of the controller at bow height, the same spot
            // as arrowAni.
            GameObject go = Go("Arrow", parent, 0.1f, 1.4f, 0.6f).Off();
            Arrow arrow = go.AddComponent<Arrow>();
            go.Body();
            // The box trails 4.4 behind the tip, so a shot at 200 units/s sweeps without gaps.
            go.Col("Untagged", new Vector3(0.1f, 0.1f, 4.4f));
            // With its center at z -2 and a length of 4.4, the box spans z -4.2 to 0.2 in the
            // arrow's own space.
            go.GetComponent<BoxCollider>().center = new Vector3(0, 0, -2);
            arrow.Trail = go.AddComponent<TrailRenderer>();
            GameObject local = Go("LocalArrow", go);
            // LocalArrow gets an Animation with no clips.
            local.Anim();
            Go("Item", local);
            // Of the arrow's cameras, only Camera1, 1 behind with ArrowFollow, starts active;
            // Camera and both FollowCamera objects start inactive.
            Go("Camera", go, 0, 0.05f, -0.6f).Off().AddComponent<Camera>();
            GameObject sway = Go("Camera1", go, 0, 0, -1);
            sway.AddComponent<Camera>();
            sway.AddComponent<ArrowFollow>();
            for (int i = 1; i <= 2; i++)
            {
                GameObject follow = Go("FollowCamera" + i, go).Off();
                follow.AddComponent<Camera>();
                follow.AddComponent<CameraFollow>();
            }
            Go("FollowObj", go, 0.3f, 0.2f, -1.2f);
            // Both particle systems sit on inactive child objects of the arrow.
            Ps("射击烟尘", go);
            Ps("射击金属", go);
            return go;
        }

        public static void Balance()
        {
            GameObject view = Canvas("BalanceView");
            UIBalanceView v = View<UIBalanceView>(view, "BalanceView");
            v.text_Score = Txt("text_Score", view, 0, 500);
            v.Gold = Img("Gold", view, -300, 200).gameObject;
            v.Sliver = Img("Sliver", view, 0, 200).gameObject;
            v.Copper = Img("Copper", view, 300, 200).gameObject;
            v.text_Gold = Txt("text_Gold", view, -300, 100);
            v.text_Sliver = Txt("text_Sliver", view, 0, 100);
            v.text_Copper = Txt("text_Copper", view, 300, 100);
            v.GoldSprite = Spr("GoldMedal");
            v.SliverSprite = Spr("SliverMedal");
            v.CopperSprite = Spr("CopperMedal");
            // The success and fail pages start inactive, and each has two 300-wide buttons near
            // the bottom, at x 200 and -200.
            v.page_Success = Ui("page_Success", view, 0, 0, 1080, 1920).Off();
            v.SuccessTitle = Img("SuccessTitle", v.page_Success, 0, 750).gameObject;
            v.SmallStar = Img("SmallStar", v.page_Success, 0, 650);
            v.SuccessMedal = Img("SuccessMedal", v.page_Success, 0, -100);
            v.btn_Start = Btn("btn_Start", v.page_Success, 200, -600, 300);
            v.btn_SuccessBack = Btn("btn_SuccessBack", v.page_Success, -200, -600, 300);
            v.page_Fail = Ui("page_Fail", view, 0, 0, 1080, 1920).Off();
            v.FailTitle = Img("FailTitle", v.page_Fail, 0, 750).gameObject;
            // FailMedal gets its NoMedal sprite here, while SuccessMedal is built with no sprite.
            v.FailMedal = Img("FailMedal", v.page_Fail, 0, -100, Spr("NoMedal"));
            v.btn_OneMore = Btn("btn_OneMore", v.page_Fail, 200, -600, 300);
            v.btn_FailBack = Btn("btn_FailBack", v.page_Fail, -200, -600, 300);
            EventSystem();
            Activate();
        }
    }
}
