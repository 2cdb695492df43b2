/*
 * Registers a factory with Engine for each Resources path the game loads. It also defines the
 * factories that build the UI views, sound sources, hint panel, level-list page and models. Views
 * are built as unparented 800 by 800 UI objects, with their button fields wired as they are made.
 * Level paths 1 to 80 all call Levels.Level, and the two animal paths reuse the Levels builders
 * with a null parent.
 */
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// The prefabs the code loads from Resources, each built once when first loaded.
    /// </summary>
    public static class Prefabs
    {
        public static void Register()
        {
            Engine.RegisterPrefab("Prefabs/UI/UI_SettingView", SettingView);
            Engine.RegisterPrefab("Prefabs/UI/UI_PauseView", PauseView);
            Engine.RegisterPrefab("Prefabs/UI/UI_TestView", TestView);
            Engine.RegisterPrefab("Prefabs/Sound/EffectClip", () => Sound("EffectClip"));
            Engine.RegisterPrefab("Prefabs/Sound/BgmClip", () => Sound("BgmClip", true));
            Engine.RegisterPrefab("UI/UIHintPanel", HintPanel);
            Engine.RegisterPrefab("Prefabs/Item/Item", Item);
            Engine.RegisterPrefab("Prefabs/Particle/射击烟尘", () => new GameObject("射击烟尘", typeof(ParticleSystem)));
            Engine.RegisterPrefab("Prefabs/Model/Chicken", () => Levels.Chicken(null, Vector3.zero, 1));
            Engine.RegisterPrefab("Prefabs/Model/DUCK", () => Levels.Duck(null, Vector3.zero, 1));
            for (int i = 1; i <= 80; i++)
            {
                // Copying i into a fresh variable gives each lambda its own level number.
                // Capturing the loop variable instead would make every lambda see its value after
                // the loop, 81.
                int level = i;
                Engine.RegisterPrefab("Level/" + level, () => Levels.Level(level));
            }
        }

        static GameObject SettingView()
        {
            GameObject go = Ui("UI_SettingView", null, 0, 0, 800, 800);
            UISettingView v = View<UISettingView>(go, "SettingView");
            // The 100-square close button centered at (340, 340) reaches 390, just inside the 400
            // half-width, so it sits in the top-right corner.
            v.btn_Close = Btn("btn_Close", go, 340, 340, 100, 100);
            v.btn_Volume = Btn("btn_Volume", go, 0, 100, 300);
            v.btn_Effect = Btn("btn_Effect", go, 0, -100, 300);
            return go;
        }

        static GameObject PauseView()
        {
            GameObject go = Ui("UI_PauseView", null, 0, 0, 800, 800);
            View<UIPauseView>(go, "PauseView").btn_Close = Btn("btn_Close", go, 340, 340, 100, 100);
            return go;
        }

        static GameObject TestView()
        {
            GameObject go = Ui("UI_TestView", null, 0, 0, 800, 800);
            View<UITestView>(go, "TestView").btn = Btn("btn", go);
            return go;
        }

        static GameObject Sound(string name, bool loop = false)
        {
            GameObject go = new GameObject(name, typeof(AudioSource));
            // Only the background music source loops.
            go.GetComponent<AudioSource>().loop = loop;
            return go;
        }

        static GameObject HintPanel()
        {
            // Saved inactive: the pool shows a panel only while it has a hint.
            GameObject go = Ui("UIHintPanel", null, 0, 0, 600, 120).Off();
            UIHintMove hint = go.AddComponent<UIHintMove>();
            // The hint component reaches its CanvasGroup and text through these fields.
            hint.CanvasGroup = go.AddComponent<CanvasGroup>();
            hint.showText = Txt("HintText", go);
            return go;
        }

        /// <summary>
        /// One page of the level list: eight stage tiles (UISelectView names them), then two
        /// decorations that are not tiles.
        /// </summary>
        static GameObject Item()
        {
            GameObject go = Ui("Item", null, 0, 0, 1080, 1400);
            Sprite blue = Spr("BlueTarget"), red = Spr("RedTarget"), gray = Spr("_0035_图层-1201-拷贝");
            Sprite gold = Spr("GoldMedal"), silver = Spr("SliverMedal"), copper = Spr("CopperMedal");
            for (int i = 0; i < 8; i++)
            {
                // Tiles form two columns at x -250 and 250, and integer division makes four rows
                // at y 525, 175, -175 and -525. Tile 5, for example, lands at (250, -175).
                Button tile = Btn("Tile", go, i % 2 == 0 ? -250 : 250, 525 - 350 * (i / 2), 240, 240);
                // Every tile starts gray, with its Medal child hidden.
                tile.GetComponent<Image>().sprite = gray;
                Img("Medal", tile.gameObject, 80, -80).gameObject.SetActive(false);
                BgItemScript item = tile.gameObject.AddComponent<BgItemScript>();
                item.BlueTarget = blue;
                item.RedTarget = red;
                item.GrayTarget = gray;
                item.GoldSprite = gold;
                item.SliverSprite = silver;
                item.CopperSprite = copper;
            }
            // Road and Flag are added after the eight tiles, so they are the last two children.
            Img("Road", go);
            Img("Flag", go, 0, 650);
            return go;
        }
    }
}
