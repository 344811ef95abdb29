/*
 * These tests check the map's dialogs for heroes, summons, support skills, missions, the shop and
 * the video offer. Most tests put values into GameStatic before GoToMap, then drive the scene with
 * scripted Run steps such as click and wait. They then check GameStatic, the visible text and
 * sprites, and the logged output, where toasts, purchases and messages appear as tagged lines.
 * Diamonds are the currency throughout. Several tests check that a spend refused for lack of
 * diamonds or a level cap leaves both the balance and the level unchanged.
 */
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MapDialogTests : GameTest
    {
        [Fact]
        public void HeroesAreBoughtSelectedAndLevelledUpWithDiamonds()
        {
            // 175 diamonds buys the second hero with 25 left, so the purchase costs 150.
            GameStatic.Diamond = 175;
            GoToMap();
            // BtnHero2 stands for index 1 of m_HeroPrefs, as the tuple assert below reads
            // m_HeroPrefs[1].
            Run("click BtnHeroes", "wait 0.6", "click BtnHero2");
            Assert.Equal("Fire Balls", Text("TxtHeroSkillName"));
            // On a locked hero the upgrade button buys it: Unlock and Level both go to 1, and it
            // becomes the selected hero. The heroes dialog also closes, so BtnAwardOk is clicked
            // next before the dialog is reopened.
            Run("click BtnUpgradeHero", "wait 1");
            Assert.Equal(25, GameStatic.Diamond);
            Assert.Equal((1, 1, 1), (GameStatic.m_HeroPrefs[1].Unlock, GameStatic.m_HeroPrefs[1].Level, GameStatic.m_HeroSelected));
            Assert.Equal("ico_90005", Sprite("Icon"));
            Assert.Equal("90005_head", Sprite("Header"));
            Assert.Null(Host.Find("Dialog_Heroes"));

            Run("click BtnAwardOk", "wait 0.6", "click BtnHeroes", "wait 0.6");
            Assert.Equal("Fire Balls", Text("TxtHeroSkillName"));   // the selected hero's first skill
            // On a hero already owned, the first press only selects it and spends nothing:
            // selection moves back to index 0 and diamonds stay at 25.
            Run("click BtnHero1", "click BtnUpgradeHero");
            Assert.Equal(0, GameStatic.m_HeroSelected);
            Assert.Equal("90001_head", Sprite("Header"));
            Assert.Equal(25, GameStatic.Diamond);
            // The second press levels it up from 1 to 2, costing 20 (25 to 5).
            Run("click BtnUpgradeHero");
            Assert.Equal(5, GameStatic.Diamond);
            Assert.Equal(2, GameStatic.m_HeroPrefs[0].Level);
            Assert.Equal("1750", Text("TxtHeroHp"));
            // At level 2 the first pip of the second skill lights.
            Assert.True(Host.Find("BtnHeroSkill2").transform.Find("Pip1").gameObject.activeSelf);
            // With 5 diamonds left the next level is refused with a toast, and the level stays at
            // 2.
            Run("click BtnUpgradeHero");
            Assert.Contains("[toast] Not enough diamond to upgrade.", Output.ToString());
            Assert.Equal(2, GameStatic.m_HeroPrefs[0].Level);
        }

        [Fact]
        public void AHeroStopsAtLevelTen()
        {
            // With plenty of diamonds, only the level cap can hide the upgrade button.
            GameStatic.Diamond = 1000;
            GameStatic.m_HeroPrefs[0].Level = 10;
            GoToMap();
            Run("click BtnHeroes", "wait 0.6");
            Assert.Null(Host.Find("BtnUpgradeHero"));
            Assert.Equal("3750", Text("TxtHeroHp"));
        }

        [Fact]
        public void SummonsAreUpgradedWithDiamondsUpToLevelThree()
        {
            // 350 covers both summon upgrades, 100 for level 2 and 200 for level 3, leaving the 50
            // asserted later.
            GameStatic.Diamond = 350;
            GoToMap();
            Run("click BtnSummon", "wait 0.6", "click BtnSummon3");
            Assert.Equal("Assassin ^C00ff00ffLv.1", Text("TxtSummonName"));
            Assert.StartsWith("There is a secret", Text("TxtSummonStory"));
            // BtnSummonUpgrade opens the upgrade panel and BtnSummonUp spends; the panel then
            // shows the next level's cost of 200.
            Run("click BtnSummonUpgrade", "click BtnSummonUp");
            Assert.Equal(250, GameStatic.Diamond);
            Assert.Equal(2, GameStatic.m_SummonPrefs[2].level);
            Assert.Equal("1109", Text("TxtSummonHp"));
            Assert.Equal("200", Text("TxtSummonUpCost"));
            Run("click BtnSummonUp");
            Assert.Equal(50, GameStatic.Diamond);
            Assert.Equal(3, GameStatic.m_SummonPrefs[2].level);
            // At level 3 the up button is removed rather than greyed.
            Assert.Null(Host.Find("BtnSummonUp"));
            // The first summon still at level 1 costs more than the 50 left, so the attempt only
            // toasts.
            Run("click BtnSummonUpExit", "click BtnSummon1", "click BtnSummonUpgrade", "click BtnSummonUp");
            Assert.Contains("[toast] Not enough diamond to upgrade.", Output.ToString());
            Assert.Equal(1, GameStatic.m_SummonPrefs[0].level);
        }

        [Fact]
        public void SupportSkillsAreSelectedTwoAtMostAndUpgradedWithDiamonds()
        {
            GameStatic.Diamond = 1000;
            GoToMap();
            // After this click the Unlock flags mark indices 1 and 3 as picked, giving 2/2.
            // Clicking the same button again unpicks one and drops the count to 1/2.
            Run("click BtnSkill", "wait 0.6", "click BtnSkill2");
            Assert.Equal("Skills Selected: 2/2", Text("TxtSkillPicked"));
            Assert.Equal(new[] { 0, 1, 0, 1 }, System.Array.ConvertAll(GameStatic.m_SkillPrefs, s => s.Unlock));
            Assert.False(Host.Find("BtnSkill1").transform.Find("Ticker1").gameObject.activeSelf);
            Run("click BtnSkill2");
            Assert.Equal("Skills Selected: 1/2", Text("TxtSkillPicked"));

            // BtnSkillInfo3 opens the skill at index 2. Going from level 1 to 2 costs 200, and the
            // cost line then shows the next level's 300.
            Run("click BtnSkillInfo3", "click BtnSkillUp");
            Assert.Equal(1000 - 200, GameStatic.Diamond);
            Assert.Equal(2, GameStatic.m_SkillPrefs[2].Level);
            Assert.Equal("300", Text("TextCost"));
        }

        [Fact]
        public void ASkillStopsAtLevelFiveAndNeedsEnoughDiamonds()
        {
            // 199 is one short of the 200 a first skill level costs. Index 1 is set at level 5
            // before the map opens, to test the cap.
            GameStatic.Diamond = 199;
            GameStatic.m_SkillPrefs[1].Level = 5;
            GoToMap();
            Run("click BtnSkill", "wait 0.6", "click BtnSkillInfo1", "click BtnSkillUp");
            Assert.Contains("[toast] Not enough diamond to upgrade.", Output.ToString());
            Assert.Equal(1, GameStatic.m_SkillPrefs[0].Level);
            // Diamonds are raised mid-test so that only the level cap can refuse the next upgrade,
            // and the balance must come through untouched.
            GameStatic.Diamond = 5000;
            Run("click BtnSkillUpExit", "click BtnSkillInfo2", "click BtnSkillUp");
            Assert.Contains("[toast] Level is maximum.", Output.ToString());
            Assert.Equal(5, GameStatic.m_SkillPrefs[1].Level);
            Assert.Equal(5000, GameStatic.Diamond);
        }

        [Fact]
        public void AFinishedMissionIsClaimedOnceAndSaved()
        {
            // One kill is enough to finish the first mission, which shows "1/", while the second
            // shows "0/".
            GameStatic.m_CountEnemyKilled = 1;
            GoToMap();
            Run("click BtnAchievement", "wait 0.6");
            // The list holds one row for each entry in m_MissionsData.
            Assert.Equal(DataMissions.m_MissionsData.Count, Host.Find("Content").transform.childCount);
            Assert.Equal("1/", Host.Find("Mission1").transform.Find("TxtProgress").GetComponent<tk2dTextMesh>().text);
            Assert.Equal("0/", Host.Find("Mission2").transform.Find("TxtProgress").GetComponent<tk2dTextMesh>().text);

            // Clicking an unfinished mission leaves the dialog open. Clicking the finished one
            // closes it, shows an award of x5 and credits those diamonds.
            Run("click Mission2", "wait 1");
            Assert.NotNull(Host.Find("Dialog_Achievement"));
            Run("click Mission1", "wait 1");
            Assert.Null(Host.Find("Dialog_Achievement"));
            Assert.Equal("x5", Text("TxtAmount"));
            Assert.Equal(5, GameStatic.Diamond);
            Assert.Equal(1, GameStatic.m_MissionPrefs[0].complete);

            Run("click BtnAchievement", "wait 0.6");
            // Once claimed, the mission's row is no longer listed.
            Assert.Null(Host.Find("Mission1"));
            // Quit writes prefs to storage. After Load, both the key and the stored array element
            // are Xxtea-encrypted, and the first element decrypts to the claimed state.
            Run("quit");
            PlayerPrefs.Load();
            Assert.Equal("{\"complete\":1}", Xxtea.Decrypt(PlayerPrefsX.GetStringArray(Xxtea.Encrypt("MissionPrefs"))[0]));
        }

        [Theory]
        [InlineData(13, 0.1f)]
        [InlineData(17, 1f)]
        public void AMissionShowsItsProgressFromItsCounter(int mission, float progress)
        {
            GameStatic.m_CountSpawnSummoner = 15;
            GameStatic.m_Gold = 100000;
            GoToMap();
            Run("click BtnAchievement", "wait 0.6");
            // The third argument rounds both values to three decimals, so float progress such as
            // 0.1 compares without exact equality.
            Assert.Equal(progress, DataMissions.m_MissionsData[mission].progress, 3);
        }

        [Fact]
        public void TheShopSwitchesTabsAndABuyIsNeverPaid()
        {
            GameStatic.Diamond = 3;
            GoToMap();
            // Switching tabs destroys the other tab's scroll rather than hiding it, so Find
            // returns null for it.
            Run("click BtnShop", "wait 0.6", "click BtnTabItems");
            Assert.Null(Host.Find("ScrollDiamond"));
            Assert.NotNull(Host.Find("ScrollItems"));
            // The purchase is logged as not paid, and the 3 diamonds set at the start stay as they
            // were.
            Run("click BtnTabDiamond", "click BtnBuyDiamonds4");
            Assert.Contains("[purchase] com.ffs.frontier.war.6000diamonds: not paid", Output.ToString());
            Assert.Equal(3, GameStatic.Diamond);
        }

        [Fact]
        public void WatchingAVideoGivesDiamondsAndCancelClosesTheOffer()
        {
            GoToMap();
            // Cancel removes the offer dialog and grants nothing.
            Run("click BtnWatchAds", "wait 0.6", "click BtnCancel", "wait 1");
            Assert.Null(Host.Find("Dialog_UI_WatchVideo(Clone)"));
            Assert.Equal(0, GameStatic.Diamond);

            // The map is reopened so that the accept path starts from a fresh scene.
            GoToMap();
            Run("click BtnWatchAds", "wait 0.6", "click BtnAccept", "wait 1");
            Assert.Contains("[message] Congratulations: The Gift has been received successfully!", Output.ToString());
            // Accepting grants 25 diamonds, updates the diamond counter and removes the watch
            // button from the map.
            Assert.Equal(25, GameStatic.Diamond);
            Assert.Equal("25", Text("TxtDiamond"));
            Assert.Null(Host.Find("BtnWatchAds"));
        }
    }
}
