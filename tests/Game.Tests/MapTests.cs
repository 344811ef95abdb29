/*
 * These tests check the map scene itself. They cover stage flags drawn from m_StagePrefs, how far
 * the camera can pan, opening a stage and picking its difficulty, language-dependent text, the
 * quit dialog and back button, the star chest, the settings toggles and the side buttons. Each
 * test seeds GameStatic, opens the map with GoToMap and drives input through Run. It then checks
 * sprites, text, the camera's x, GameStatic and the logged output. Tests that need saved data quit
 * first, then call PlayerPrefs.Load and read back the stored values.
 */
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MapTests : GameTest
    {
        /// <summary>
        /// The main camera's world x; the asserts compare it to two decimals.
        /// </summary>
        static float CameraX { get { return Camera.main.transform.position.x; } }

        [Fact]
        public void TheMapShowsProgressAndPansWithinItsLimits()
        {
            // Stars add up across stages: 3 on the first and 1 on the second show as 4. Flags draw
            // tongguang3 at three stars and tongguang at one.
            GameStatic.m_StagePrefs[0].level = 3;
            GameStatic.m_StagePrefs[1].unlock = 1;
            GameStatic.m_StagePrefs[1].level = 1;
            GameStatic.Diamond = 40;
            GoToMap();
            Assert.Equal("4", Text("TxtStar"));
            Assert.Equal("40", Text("TxtDiamond"));
            Assert.Equal("90001_head", Sprite("Header"));
            Assert.Equal("tongguang3", Sprite("Stage1"));
            Assert.Equal("tongguang", Sprite("Stage2"));
            Assert.Null(Host.Find("UI_Door(Clone)"));

            // The first drag leaves the camera at x 5. A large drag the other way stops at 19.2,
            // and a large drag back stops at 0, so the pan is clamped at both ends.
            Run("drag 3 0 -2 0");
            Assert.Equal(5f, CameraX, 2);
            Run("drag 8 0 -20 0");
            Assert.Equal(19.2f, CameraX, 2);
            Run("drag 10 0 40 0");
            Assert.Equal(0f, CameraX, 2);
        }

        [Fact]
        public void ChoosingAStageAndADifficultyStartsTheBattle()
        {
            GoToMap();
            // With fresh prefs the second stage is locked: a toast shows and no stage dialog
            // opens.
            Run("click Stage2");
            Assert.Contains("[toast] Stage locked", Output.ToString());
            Assert.Null(Host.Find("Dialog_Map_Show"));

            // The first stage's dialog shows its story, and with no stars yet the mode defaults to
            // 1.
            Run("click Stage1", "wait 0.6");
            Assert.Equal("Stage 1", Text("TxtStage"));
            Assert.Equal(DataStory.story[0], Text("TxtDetail"));
            Assert.Equal(1, GameStatic.m_StageModeSelected);
            // Hard is mode 3 and medium mode 2; the hard button swaps to waikuang4 while selected
            // and back to waikuang3 otherwise.
            Run("click BtnHard");
            Assert.Equal(3, GameStatic.m_StageModeSelected);
            Assert.Equal("waikuang4", Sprite("BtnHard"));
            Run("click BtnMedium");
            Assert.Equal(2, GameStatic.m_StageModeSelected);
            Assert.Equal("waikuang3", Sprite("BtnHard"));

            // Play reaches the game scene within 2.1 s, keeping stage index 0 and the mode just
            // picked.
            Run("click BtnPlayGame", "wait 2.1");
            Assert.Equal("game", Host.SceneName);
            Assert.Equal(0, GameStatic.m_StageSelected);
            Assert.Equal(2, GameStatic.m_StageModeSelected);
        }

        [Fact]
        public void AVietnameseDeviceReadsTheStoryAndToastsInVietnamese()
        {
            // The language is set before GoToMap, so the map is built with Vietnamese text. Stage
            // 10 is unlocked but lacks stars, so its toast names the 12 stars required.
            Application.systemLanguage = SystemLanguage.Vietnamese;
            GameStatic.m_StagePrefs[9].unlock = 1;
            GoToMap();
            Run("click Stage10");
            Assert.Contains("[toast] Yêu cầu 12 sao để mở màn chơi", Output.ToString());
            Run("click Stage1");
            Assert.StartsWith("Chào mừng chiến binh", Text("TxtDetail"));
        }

        [Fact]
        public void BackGoesToTheMenuAndEscapeAsksBeforeQuitting()
        {
            GoToMap();
            // Escape opens the quit dialog and No closes it again.
            Run("key escape", "wait 0.6");
            Assert.NotNull(Host.Find("Dialog_Quit"));
            Run("click BtnQuitNo", "wait 1");
            Assert.Null(Host.Find("Dialog_Quit"));

            // Diamonds are changed after the map is already open, to show that quitting saves the
            // live value.
            GameStatic.Diamond = 9;
            Run("key escape", "wait 0.6");
            // Session.Run returns false for the click that quits the game.
            Assert.False(Session.Run("click BtnQuitYes"));
            Assert.Contains("[quit]", Output.ToString());
            PlayerPrefs.Load();
            Assert.Equal("9", Saved("Diamond"));

            // Back loads the menu, and exactly one LifeCycleGame object is present afterwards.
            GoToMap();
            Run("click BtnBack", "wait 2.1");
            Assert.Equal("menu", Host.SceneName);
            Assert.Equal(1, Host.Objects.Count(go => go.GetComponent<LifeCycleGame>() != null));
        }

        [Fact]
        public void TheStarChestGivesItsDiamondsOnce()
        {
            // 3 + 2 = 5 stars open the first chest: 10 diamonds, the chest index moves from 0 to
            // 1, and the counter updates.
            GameStatic.m_StagePrefs[0].level = 3;
            GameStatic.m_StagePrefs[1].unlock = 1;
            GameStatic.m_StagePrefs[1].level = 2;
            GoToMap();
            Run("click BtnChest", "wait 0.6");
            Assert.Equal("x10", Text("TxtAmount"));
            Assert.Equal(10, GameStatic.Diamond);
            Assert.Equal(1, GameStatic.m_TreasureIndex);
            Assert.Equal("10", Text("TxtDiamond"));
            Assert.Equal("5", Text("TxtLeftStar"));
            Run("click BtnAwardOk", "wait 0.6");
            Assert.Null(Host.Find("Dialog_UI_Award(Clone)"));

            // The same 5 stars are not enough for the next chest: a toast shows and no diamonds
            // are added.
            Run("click BtnChest");
            Assert.Contains("[toast] Not enough star to open chest.", Output.ToString());
            Assert.Equal(10, GameStatic.Diamond);
        }

        [Fact]
        public void TheLastChestIsNotOpenedAgain()
        {
            // With the chest index at 9 and every stage at three stars, the click is ignored
            // outright: no award, no diamonds and no toast.
            GameStatic.m_TreasureIndex = 9;
            foreach (StagePrefs stage in GameStatic.m_StagePrefs) stage.level = 3;
            GoToMap();
            Run("click BtnChest");
            Assert.Equal(0, GameStatic.Diamond);
            Assert.Null(Host.Find("Dialog_UI_Award(Clone)"));
            Assert.DoesNotContain("[toast]", Output.ToString());
        }

        [Fact]
        public void SettingsSwitchMusicAndSound()
        {
            GoToMap();
            // Music playing on the map comes from this source object.
            AudioSource music = Host.Find("Music source 2").GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            // Each toggle goes from 1 to 0: the music stops, the effects volume drops to 0 and a
            // cross marker appears. A second round restores both and removes the markers.
            Run("click BtnSetting", "wait 0.6", "click BtnMusic", "click BtnSound");
            Assert.Equal(0, GameStatic.Music);
            Assert.False(music.isPlaying);
            Assert.Equal(0, GameStatic.Sound);
            Assert.Equal(0f, AudioManager.instance.sfxVolumePercent);
            Assert.NotNull(Host.Find("XMusic"));
            Run("click BtnMusic", "click BtnSound");
            Assert.True(music.isPlaying);
            Assert.Equal(1f, AudioManager.instance.sfxVolumePercent);
            Assert.Null(Host.Find("XSound"));
        }

        [Fact]
        public void MailGiftCodeDailyRewardAndRate()
        {
            GoToMap();
            Run("click BtnMail", "wait 0.6");
            // The mail dialog lists 20 rows.
            Assert.Equal(20, Host.Find("Content").transform.childCount);
            Run("click BtnMailClose", "wait 1");
            Assert.Null(Host.Find("Dialog_UI_Mail(Clone)"));
            // Gift code and daily reward are opened one after the other, and both dialogs stay
            // present.
            Run("click BtnGiftcode", "click BtnDailyReward");
            Assert.NotNull(Host.Find("Dialog_UI_Giftcode(Clone)"));
            Assert.NotNull(Host.Find("Dialog_UI_DailyReward(Clone)"));

            // Rate is saved on quit and read back after Load as "True".
            Run("click BtnRate", "quit");
            PlayerPrefs.Load();
            Assert.Equal("True", Saved("isRated"));
        }

        [Theory]
        [InlineData(0, 0, 0, 0, "xinguang2", false)]
        [InlineData(1, 12, 0, 11, "xinguang2", false)]
        [InlineData(1, 12, 0, 12, "xinguang", false)]
        [InlineData(1, 0, 1, 0, "tongguang", true)]
        [InlineData(1, 0, 3, 0, "tongguang3", true)]
        public void AFlagShowsLockedOrItsStars(int unlock, int requirement, int level, int otherStars, string sprite, bool starsShown)
        {
            // Stage index 5 is the flag named Stage6. Stars put on stage 29 only add to the star
            // total. While the total is below requirementStar (11 of 12) the flag shows xinguang2,
            // the same as a locked flag. At the requirement it shows xinguang. With stars earned
            // it turns tongguang (tongguang3 at three), and its stars are shown.
            GameStatic.m_StagePrefs[5].unlock = unlock;
            GameStatic.m_StagePrefs[5].requirementStar = requirement;
            GameStatic.m_StagePrefs[5].level = level;
            GameStatic.m_StagePrefs[29].level = otherStars;
            GoToMap();
            Transform flag = Host.Find("Stage6").transform;
            Assert.Equal(sprite, flag.GetComponent<tk2dSprite>().CurrentSprite.name);
            Assert.Equal(starsShown, flag.Find("Star1").gameObject.activeSelf);
        }

        [Theory]
        [InlineData(0, 1)]
        [InlineData(1, 2)]
        [InlineData(2, 3)]
        [InlineData(3, 3)]
        public void TheDefaultModeFollowsTheStarsEarned(int stars, int mode)
        {
            // The default mode is one above the stars earned, capped at 3: 0 gives 1, 2 gives 3,
            // and 3 also gives 3.
            GameStatic.m_StagePrefs[0].level = stars;
            GoToMap();
            Run("click Stage1");
            Assert.Equal(mode, GameStatic.m_StageModeSelected);
        }
    }
}
