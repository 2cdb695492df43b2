/*
 * Drives the game from a console. Setup resets the engine, sets the resource and save folders,
 * fixes a 1080x1920 screen and the random seed, registers the five scene builders and the prefabs,
 * and then loads Main. Run parses one command and maps it to a click, pointer, key, wait, pause or
 * quit call on Engine; click, press, move, release, key and pause are then followed by one frame.
 * Messages go through Say, which prints each one and also collects it into the string Run returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Plays Unity's part: sets the player up, registers the scenes and prefabs, and turns typed
    /// commands into input and frames.
    /// </summary>
    public static class Game
    {
        public static void Setup(string dataPath, int seed)
        {
            Engine.Reset();
            Engine.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            // This screen size matches the 1080x1920 canvases that the scene builders make.
            Screen.width = 1080;
            Screen.height = 1920;
            UnityEngine.Random.InitState(seed);
            Engine.RegisterScene("Main", Scenes.Menu);
            Engine.RegisterScene("Select", Scenes.Select);
            Engine.RegisterScene("LoadScene", Scenes.Loading);
            Engine.RegisterScene("工地", Scenes.Site);
            Engine.RegisterScene("Balance", Scenes.Balance);
            Prefabs.Register();
            Engine.LoadFirstScene("Main");
        }

        /// <summary>
        /// Runs one command line; what the host itself prints is also returned.
        /// </summary>
        public static string Run(string line)
        {
            StringBuilder said = new StringBuilder();
            // Splits at most once: "press 540 960" gives the command press and the argument "540
            // 960", while a bare "release" leaves the argument empty.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            try
            {
                switch (words[0])
                {
                    case "click":
                        Click(arg, said);
                        break;
                    case "press":
                        Engine.MouseDown(Point(arg));
                        break;
                    case "move":
                        Engine.MouseMove(Point(arg));
                        break;
                    case "release":
                        Engine.MouseUp();
                        break;
                    case "key":
                        Engine.KeyDown(Enum.Parse<KeyCode>(arg, true));
                        break;
                    case "wait":
                        // Wait returns without the extra frame at the end, as do show, quit,
                        // unknown commands and bad commands.
                        Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                        return said.ToString();
                    case "show":
                        Show(said);
                        return said.ToString();
                    case "pause":
                        Engine.Pause(true);
                        break;
                    case "quit":
                        Engine.Quit();
                        return said.ToString();
                    default:
                        Say(said, "unknown command: " + line);
                        return said.ToString();
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // FormatException comes from float.Parse on a bad number, ArgumentException from
                // Enum.Parse on an unknown or empty key name, and IndexOutOfRangeException from
                // Point when fewer than two numbers are given.
                Say(said, "bad command: " + line);
                return said.ToString();
            }
            // One frame so that the input is seen.
            Engine.Frame();
            return said.ToString();
        }

        static void Say(StringBuilder said, string text)
        {
            Console.WriteLine(text);
            said.AppendLine(text);
        }

        static Vector3 Point(string arg)
        {
            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only the first two numbers are used and z is 0, so "press 12.5 40 7" gives (12.5,
            // 40, 0). Parsing is culture-invariant, so the decimal separator is always a dot.
            return new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
        }

        /// <summary>
        /// Clicks the active, interactable Button on the object of that name, as the event system
        /// would: it becomes the selected object, then the click runs.
        /// </summary>
        static void Click(string name, StringBuilder said)
        {
            // FindObjectsOfType returns only active objects, so a button under an inactive page
            // cannot be clicked. When several buttons share a name, only the first match found is
            // clicked.
            foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
            {
                if (b.name == name && b.enabled && b.interactable)
                {
                    // With no current EventSystem the selection step is skipped and only the click
                    // runs.
                    EventSystem.current?.SetSelectedGameObject(b.gameObject);
                    try
                    {
                        b.onClick.Invoke();
                    }
                    catch (Exception e)
                    {
                        // A failing click handler is logged instead of thrown, so Run still
                        // reaches its frame and the command loop goes on.
                        Debug.LogError(e);
                    }
                    return;
                }
            }
            // Reached only when no enabled, interactable, active button has that name.
            Say(said, "no active button " + name);
        }

        static void Show(StringBuilder said)
        {
            Say(said, "scene " + SceneManager.GetActiveScene().name);
            foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            {
                Say(said, "  " + t.name + ": " + t.text);
            }
            foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>())
            {
                // Slider values print with two decimals, so 0.5 shows as 0.50.
                Say(said, "  " + s.name + " = " + s.value.ToString("0.00", CultureInfo.InvariantCulture));
            }
            Say(said, "  label:" + GUILayout.LastLabel);
        }
    }
}
