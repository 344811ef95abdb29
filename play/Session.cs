using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Play
{
    /// <summary>Starts the game as the device would and carries out a player's typed commands.</summary>
    public static partial class Session
    {
        public const float Frame = 1f / 60f;

        /// <summary>A fresh start of the game with the save kept in saveDir: the first scene is menu.</summary>
        public static void Boot(string saveDir)
        {
            Host.Reset();
            Application.persistentDataPath = saveDir;
            PlayerPrefs.Load();
            Scenes.Register();
            Host.LoadScene("menu");
        }

        /// <summary>Runs one command line; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return true;
            try
            {
                switch (words[0])
                {
                    case "show": Host.Log(Show()); break;
                    case "click": Click(words[1]); break;
                    case "wait": Wait(Number(words[1])); break;
                    case "tap": Drag(Number(words[1]), Number(words[2]), Number(words[1]), Number(words[2]), 0); break;
                    case "drag": Drag(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4]), 10); break;
                    case "key":
                        if (words[1] != "escape") throw new ArgumentException("unknown key " + words[1]);
                        Input.PressKey(KeyCode.Escape);
                        Host.Step(Frame);
                        break;
                    case "pause": Host.Broadcast("OnApplicationPause", true); break;
                    case "quit": Quit(); return false;
                    default: Host.Log("[error] unknown command: " + words[0]); break;
                }
            }
            catch (IndexOutOfRangeException) { Host.Log("[error] " + words[0] + " needs more words"); }
            catch (FormatException) { Host.Log("[error] not a number: " + line); }
            catch (ArgumentException e) { Host.Log("[error] " + e.Message); }
            ReportToasts();
            if (Host.QuitRequested) { Quit(); return false; }
            return true;
        }

        static readonly HashSet<UIToast> toasts = new HashSet<UIToast>();

        /// <summary>Prints each toast once, as it appears.</summary>
        static void ReportToasts()
        {
            toasts.RemoveWhere(t => t == null);
            foreach (GameObject go in Host.Objects)
            {
                UIToast toast = go.GetComponent<UIToast>();
                if (toast != null && toasts.Add(toast)) Host.Log("[toast] " + toast.m_TxtMessage.text);
            }
        }

        static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

        /// <summary>Presses the mouse at the first world point, moves to the second over some frames, releases.</summary>
        static void Drag(float x1, float y1, float x2, float y2, int moves)
        {
            Vector3 from = Camera.main.WorldToScreenPoint(new Vector3(x1, y1, 0f));
            Vector3 to = Camera.main.WorldToScreenPoint(new Vector3(x2, y2, 0f));
            from.z = to.z = 0f;
            Input.SetMouse(0, true, from);
            Host.Step(Frame);
            for (int i = 1; i <= moves; i++)
            {
                Input.SetMouse(0, true, Vector3.Lerp(from, to, i / (float)moves));
                Host.Step(Frame);
            }
            Input.SetMouse(0, false, to);
            Host.Step(Frame);
        }

        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Frame));
            for (int i = 0; i < frames && !Host.QuitRequested; i++) Host.Step(Frame);
        }

        /// <summary>Taps the active button named name: its click events and SendMessage target fire.</summary>
        public static void Click(string name)
        {
            tk2dUIItem item = Buttons().FirstOrDefault(b => b.gameObject.name == name);
            if (item == null) throw new ArgumentException("no active button " + name);
            item.SimulateClick();
            Host.Step(Frame);
        }

        static void Quit()
        {
            Host.Broadcast("OnApplicationQuit", null);
            PlayerPrefs.Save();
            Host.QuitRequested = true;
        }

        // a button whose collider is off (a cooling skill icon) can't be tapped
        static IEnumerable<tk2dUIItem> Buttons()
        {
            return Host.Objects.Where(go => go.activeInHierarchy)
                .Select(go => go.GetComponent<tk2dUIItem>())
                .Where(item => item != null && item.enabled && item.GetComponent<BoxCollider>()?.enabled != false);   // a disabled collider takes no tap
        }

        /// <summary>What the screen shows: scene, dialogs, texts, buttons and the player's currencies.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            List<GameObject> live = Host.Objects.Where(go => go.activeInHierarchy).ToList();
            sb.AppendLine("scene: " + Host.SceneName);
            sb.AppendLine("dialogs: " + string.Join(", ", live.Where(go => go.name.StartsWith("Dialog")).Select(go => go.name)));
            foreach (GameObject go in live)
            {
                tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
                if (text != null && text.text != "") sb.AppendLine("text " + go.name + ": " + text.text.Replace("\n", " / "));
            }
            sb.AppendLine("buttons: " + string.Join(", ", Buttons().Select(b => b.gameObject.name)));
            sb.Append("Star: " + GameStatic.Star + "  Diamond: " + GameStatic.Diamond);
            ShowBattle(sb);
            return sb.ToString();
        }

        /// <summary>In battle: gold, house HP and each unit (GameScene.cs).</summary>
        static partial void ShowBattle(StringBuilder sb);
    }
}
