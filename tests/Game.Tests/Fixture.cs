using System;
using System.IO;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Starts the game as a new device would: fresh GameStatic, an empty save folder, output captured.</summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly StringWriter Output = new StringWriter();

        protected GameTest()
        {
            Host.Output = Output;
            Application.systemLanguage = SystemLanguage.English;
            ResetGameStatic();
        }

        /// <summary>GameStatic as a new process has it.</summary>
        protected static void ResetGameStatic()
        {
            typeof(GameStatic).TypeInitializer.Invoke(null, null);
            GameStatic.Star = 0;
            GameStatic.Diamond = 0;
        }

        protected void Boot() { Session.Boot(SaveDir); }

        protected void Run(params string[] commands)
        {
            foreach (string c in commands) Session.Run(c);
        }

        public void Dispose()
        {
            Host.Reset();
            Host.Output = Console.Out;
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        }
    }
}
