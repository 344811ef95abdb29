/*
 * These tests check the menu scene. They cover what the first boot writes, that quitting and
 * pausing save GameStatic, and the door transition from Play into the map. ResetGameStatic before
 * a second Boot clears the in-memory values, so the later asserts can only pass on data restored
 * from storage.
 */
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void FirstStartSavesDefaultsAndALaterStartRestoresChangedProgress()
        {
            // The first boot saves defaults: Saved reads diamonds as "0", yet no key is named
            // plainly "Diamond".
            Boot();
            Assert.True(PlayerPrefs.HasKey("FirstGame"));
            Assert.Equal("0", Saved("Diamond"));
            Assert.False(PlayerPrefs.HasKey("Diamond"));

            GameStatic.Diamond = 321;
            GameStatic.m_HeroPrefs[1].Level = 4;
            GameStatic.m_StagePrefs[2].level = 3;
            Run("quit");

            ResetGameStatic();
            Boot();
            Assert.Equal(321, GameStatic.Diamond);
            Assert.Equal(4, GameStatic.m_HeroPrefs[1].Level);
            // The restored hero keeps its id, and all 30 stage entries come back.
            Assert.Equal("90005", GameStatic.m_HeroPrefs[1].Id);
            Assert.Equal(3, GameStatic.m_StagePrefs[2].level);
            Assert.Equal(30, GameStatic.m_StagePrefs.Length);
            Assert.Contains("Diamond: 321", Session.Show());
        }

        [Fact]
        public void PausingTheGameSavesProgress()
        {
            Boot();
            GameStatic.Diamond = 77;
            Run("pause");
            Assert.Equal("77", Saved("Diamond"));
        }

        [Fact]
        public void PlayClosesTheDoorsThenLoadsTheMap()
        {
            Boot();
            // Half a second after Play the left door is between -12 and -2.5, and the scene is
            // still the menu. 1.6 s later the map has loaded.
            Run("click BtnPlay", "wait 0.5");
            Transform left = Host.Find("UI_Door(Clone)").GetComponent<Door>().m_DoorLeft.transform;
            Assert.InRange(left.localPosition.x, -12f, -2.5f);
            Assert.Equal("menu", Host.SceneName);

            Run("wait 1.6");
            Assert.Equal("map", Host.SceneName);
            Assert.Contains("[scene] map", Output.ToString());
            Assert.StartsWith("scene: map", Session.Show());
            Assert.True(LifeCycleGame.Instance != null);
            Assert.True(AudioManager.instance != null);
            Assert.Null(Host.Find("BtnPlay"));
        }
    }
}
