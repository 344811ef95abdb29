using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the game as a new device would: fresh GameStatic, an empty save folder, output captured.</summary>
    public abstract class GameTest : IDisposable
    {
        /// <summary>
        /// A folder per test keeps one test's saves from another's.
        /// </summary>
        protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly StringWriter Output = new StringWriter();

        protected GameTest()
        {
            // Host, GameStatic and Random are static, which is why the assembly runs tests one at
            // a time.
            Host.Output = Output;
            // The asserted texts are the English ones.
            Application.systemLanguage = SystemLanguage.English;
            ResetGameStatic();
        }

        /// <summary>
        /// Read once, at class load, before any test has changed GameStatic.
        /// </summary>
        static readonly FieldInfo[] staticFields = typeof(GameStatic).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        /// <summary>
        /// Needs staticFields, declared above it: static fields initialise in textual order.
        /// </summary>
        static readonly object[] initial = staticFields.Select(f => Snapshot(f.GetValue(null))).ToArray();

        // arrays of Prefs are kept as JSON, so that later changes to their elements don't reach the snapshot
        static object Snapshot(object value)
        {
            // Only arrays are copied; any other reference keeps the same object, so changes to its
            // members would carry over.
            return value is Array a ? a.Cast<object>().Select(JsonUtility.ToJson).ToArray() : value;
        }

        /// <summary>GameStatic as a new process has it.</summary>
        protected static void ResetGameStatic()
        {
            for (int i = 0; i < staticFields.Length; i++)
            {
                FieldInfo f = staticFields[i];
                // Arrays are rebuilt from the JSON on every reset, so a test's changes to elements
                // reach no later test.
                if (!f.FieldType.IsArray) { f.SetValue(null, initial[i]); continue; }
                string[] json = (string[])initial[i];
                Array a = Array.CreateInstance(f.FieldType.GetElementType(), json.Length);
                for (int j = 0; j < json.Length; j++) a.SetValue(JsonUtility.FromJson(json[j], f.FieldType.GetElementType()), j);
                f.SetValue(null, a);
            }
        }

        protected void Boot() { Session.Boot(SaveDir); }

        /// <summary>
        /// FixRandom and Dispose swap the System.Random behind UnityEngine.Random through its
        /// private field rng.
        /// </summary>
        static readonly FieldInfo Rng = typeof(UnityEngine.Random).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>Random.value answers value, and Random.Range(int,int) its lower bound.</summary>
        class FixedRandom : System.Random
        {
            readonly double value;
            public FixedRandom(double value) { this.value = value; }
            public override double NextDouble() { return value; }
            public override int Next(int min, int max) { return min; }
        }

        protected static void FixRandom(double value) { Rng.SetValue(null, new FixedRandom(value)); }

        protected static UIController UI { get { return UIController.Instance; } }
        protected static string Text(string name) { return Host.Find(name).GetComponent<tk2dTextMesh>().text; }
        protected static string Sprite(string name) { return Host.Find(name).GetComponent<tk2dBaseSprite>().CurrentSprite.name; }
        /// <summary>
        /// Both key and value are stored Xxtea-encrypted, so the key is encrypted to look up and
        /// the value decrypted.
        /// </summary>
        protected static string Saved(string key) { return Xxtea.Decrypt(PlayerPrefs.GetString(Xxtea.Encrypt(key))); }
        /// <summary>
        /// currentHp is read by reflection.
        /// </summary>
        protected static float Hp(Component unit) { return (float)Scenes.Field(unit, "currentHp").GetValue(unit); }
        /// <summary>The tap that lands on a unit standing at p: its body is 0.15 above its feet.</summary>
        protected static string At(Vector3 p) { return FormattableString.Invariant($"{p.x} {p.y + 0.15f}"); }

        /// <summary>From the menu to the map, as a player goes: Play, then the doors close and open.</summary>
        protected void GoToMap()
        {
            Boot();
            // The 4.5 s covers the doors closing and opening.
            Run("click BtnPlay", "wait 4.5");
            Assert.Equal("map", Host.SceneName);
        }

        protected static GameController Game { get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>(); } }
        protected static BossEntity Boss { get { return Game.listCampB.Select(u => u.GetComponent<BossEntity>()).First(b => b != null); } }

        /// <summary>The stage's battle in the mode, as the map's Play button starts it, past the first stage's tutorial.</summary>
        protected void Battle(int stage, int mode)
        {
            Boot();
            // stage counts from 1; m_StageSelected counts from 0.
            GameStatic.m_StageSelected = stage - 1;
            GameStatic.m_StageModeSelected = mode;
            Host.LoadScene("game");
            Run("wait 0.01");
            // Only the first stage shows the tutorial; the 0.75 s lets it close.
            if (stage == 1) Run("click BtnTutorialClose", "wait 0.75");
        }

        /// <summary>Takes the hero out of camp A, for rules that are the other units': the hero would fight.</summary>
        protected static void WithoutHero()
        {
            GameObject hero = Game.listCampA.Find(u => u.GetComponent<PlayerEntity>() != null);
            Game.listCampA.Remove(hero);
            UnityEngine.Object.Destroy(hero);
        }

        protected void Run(params string[] commands)
        {
            foreach (string c in commands) Session.Run(c);
        }

        public void Dispose()
        {
            // Restores a real Random, so a value fixed by FixRandom never reaches the next test.
            Rng.SetValue(null, new System.Random());
            Host.Reset();
            Host.Output = Console.Out;
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        }
    }
}
