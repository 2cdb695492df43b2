/*
 * Checks the game's supporting pieces one at a time, mostly without entering a scene: the CSV
 * tables, binary serialisation, the notification hub and log event, the Singleton constructor
 * rule, the FPS readout, and the rendering and UI-scale scripts, which are wired by hand and run
 * for one frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The parts that stand beside the scenes: data tables, serialisation, messages, singletons, the FPS readout
/// and the rendering scripts.
/// </summary>
public class PartsTests : GameTest
{
    [Fact]
    public void DataManagerBuildsListsAndDictionariesFromCsv()
    {
        List<Level> levels = new List<Level>();
        Dictionary<string, Stage> stages = new Dictionary<string, Stage>();
        // The same CreateData call fills either a list or a dictionary; the stage dictionary is
        // keyed by the level number as a string.
        MonoSingleton<DataManager>.Instance.CreateData(levels);
        MonoSingleton<DataManager>.Instance.CreateData(stages);

        Assert.Equal(96, stages.Count);
        Stage first = stages["1"];
        // A stage's thresholds rise from copper to silver to gold. The list keeps the file order,
        // so index 1 is level 2.
        Assert.True(first.Copper < first.Sliver && first.Sliver < first.Gold);
        Assert.Equal(2, levels[1].NowLevel);
        Assert.True(levels[0].Target > 0);
        Assert.Equal(first.Gold, first.Copy<Stage>().Gold);
    }

    [Fact]
    public void BinarySerializeRoundTripsThroughFileAndMemory()
    {
        BinarySerialize serialize = new BinarySerialize();
        string file = Path.Combine(DataPath, "data.bin");
        List<int> data = new List<int> { 3, 1, 2 };

        serialize.Serialize(file, data);
        Assert.Equal(data, serialize.Deserialize<List<int>>(file));

        serialize.SerializeToMemory(data, out byte[] bytes);
        Assert.Equal(data, serialize.DeserializeFromMemory<List<int>>(bytes));

        // A missing file yields null rather than an exception.
        Assert.Null(serialize.Deserialize<List<int>>(Path.Combine(DataPath, "missing.bin")));
    }

    [Fact]
    public void NotifyManagerCallsEveryCallbackOfAMessage()
    {
        List<object> got = new List<object>();
        NotifyManager.RegisterNotification("hit", p => got.Add(p));
        NotifyManager.RegisterNotification("hit", p => got.Add("second"));

        NotifyManager.SendNotification("hit", 7);
        NotifyManager.SendNotification("hit");
        NotifyManager.SendNotification("nobody listens");

        // Callbacks run in registration order. A message sent without a parameter passes null, and
        // one that nobody registered does nothing.
        Assert.Equal(new object[] { 7, "second", null, "second" }, got);

        string log = null;
        // Raising the log event with no subscriber must not throw.
        MyDelegate.OnLogEvent("no listener yet");
        MyDelegate.LogEvent += s => log = s;
        MyDelegate.OnLogEvent("logged");
        Assert.Equal("logged", log);
    }

    class OneOnly : Singleton<OneOnly>
    {
        private OneOnly()
        {
        }
    }

    class PublicMade : Singleton<PublicMade>
    {
        public PublicMade()
        {
        }
    }

    [Fact]
    public void SingletonNeedsAPrivateConstructor()
    {
        Assert.Same(OneOnly.Instance, OneOnly.Instance);
        // A Singleton whose type has a public constructor throws on first Instance access; with a
        // private one, every access returns the same object.
        Assert.Throws<Exception>(() => PublicMade.Instance);
    }

    [Fact]
    public void FpsReadoutCountsFramesPerRealSecond()
    {
        new GameObject("fps").AddComponent<example>();
        // At half time scale the readout still shows 60 frames per second, so it counts against
        // real time; the label has a leading space and two decimals.
        Time.timeScale = 0.5f;
        Engine.Wait(1.5f);
        Assert.Equal(" 60.00", GUILayout.LastLabel);
    }

    [Fact]
    public void RenderingPartsRunOnTheStandIn()
    {
        GameObject root = new GameObject("player");
        // Both objects are created inactive so the light and the Shadow's private fields are in
        // place before the components run their start-up on activation.
        root.SetActive(false);
        Player player = root.AddComponent<Player>();
        Material skin = new Material(new Shader());
        new GameObject("skin").AddComponent<SkinnedMeshRenderer>().material = skin;
        GameObject.Find("skin").transform.SetParent(root.transform);
        player.mLight = new GameObject("light").AddComponent<Light>();
        root.transform.position = new Vector3(1, 2, 3);

        GameObject shadowObj = new GameObject("shadow");
        shadowObj.SetActive(false);
        Shadow shadow = shadowObj.AddComponent<Shadow>();
        Camera cam = new GameObject("cam").AddComponent<Camera>();
        Renderer receiver = new GameObject("receiver").AddComponent<Renderer>();
        typeof(Shadow).GetField("m_Cam", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(shadow, cam);
        typeof(Shadow).GetField("m_ShadowShader", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(shadow, new Shader());
        typeof(Shadow).GetField("m_ShadowReceiveObj", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(shadow, receiver.gameObject);

        root.SetActive(true);
        shadowObj.SetActive(true);
        Screen.width = 720;
        GameObject ui = new GameObject("ui");
        ui.AddComponent<UIScaleMananger>();
        Engine.Frame();

        // The player's world position goes to _WorldPos with w = 0. The Shadow renders into a new
        // target texture that becomes the receiver's _MainTex. At 720 px width the UI scale is 720
        // / 1080 ≈ 0.667.
        Assert.Equal(new Vector4(1, 2, 3, 0), skin.GetVector("_WorldPos"));
        Assert.Equal(1.35f, skin.GetFloat("_ShadowFalloff"));
        Assert.NotNull(cam.targetTexture);
        Assert.Same(cam.targetTexture, receiver.material.GetTexture("_MainTex"));
        Assert.Equal(720 / 1080f, ui.transform.localScale.x, 4);

        PostEffectBase effect = new GameObject("effect").AddComponent<ColorAdjustEffect>();
        // Without a shader there is no material. Once a shader is set, the material is made once
        // and cached, and a Camera is present on the effect's object.
        Assert.Null(effect._Material);
        effect.shader = new Shader();
        Assert.Same(effect._Material, effect._Material);
        Assert.NotNull(effect.GetComponent<Camera>());

        // SetTimeLocalTime sets the global time scale.
        new GameObject("event").AddComponent<AnimationEvent>().SetTimeLocalTime(0.25f);
        Assert.Equal(0.25f, Time.timeScale);
    }
}
