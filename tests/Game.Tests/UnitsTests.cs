/*
 * These tests check the battle scene. Each starts a stage and mode through Battle, then drives
 * castle upgrades, summons, soldiers, the mist support and bosses, with wait steps moving time on.
 * FixRandom fixes the random draws, so the blows and attacks named in the comments repeat on every
 * run, and the HP asserts use exact arithmetic. Buttons and Greyed pick single lines out of
 * Session.Show, so they can be compared with the listed and greyed-out button names.
 */
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UnitsTests : GameTest
    {
        /// <summary>
        /// First throws if Session.Show has no line starting with that prefix, so a missing section
        /// fails the test instead of matching empty text.
        /// </summary>
        static string Buttons { get { return Session.Show().Split('\n').First(l => l.StartsWith("buttons:")); } }
        static string Greyed { get { return Session.Show().Split('\n').First(l => l.StartsWith("greyed:")); } }

        /// <summary>The stage's battle, one frame on, with gold set and no gold by time.</summary>
        void Battle(int stage, int mode, int gold)
        {
            Battle(stage, mode);
            WithoutHero();
            UI.StopRewardByTime();
            UI.Gold = gold;
        }

        [Fact]
        public void UpgradingTheCastleSpendsGoldRaisesItsHpAndUnlocksTheRacesSummons()
        {
            // At 150 gold both upgrades are greyed, and clicking one spends nothing and leaves HP
            // at 500.
            Battle(1, 1, 150);
            Run("click House");
            Assert.Equal("greyed: BtnUpgradeHuman, BtnUpgradeOrc", Greyed);
            Run("click BtnUpgradeHuman");
            Assert.Equal(150, UI.Gold);
            Assert.Equal(500, UI.Hp);

            // After the drag the castle is off screen.
            Run("drag 3 1 -1 1");
            UI.Gold = 600;   // the castle is off screen: with enough gold its marker shows, and opens the bubble
            Run("click BtnHouseMarker");
            Assert.Equal("greyed: ", Greyed);
            // The human upgrade costs 200 (600 to 400) and sets HP to 5000/5000. It makes only the
            // first human summon available, and the upgrade buttons leave the list.
            Run("click BtnUpgradeHuman", "wait 0.2");
            Assert.Equal(400, UI.Gold);
            Assert.Contains("text HouseHp: 5000/5000", Session.Show());
            Assert.Contains("Summon61001", Buttons);
            Assert.DoesNotContain("Summon61002", Buttons);
            Assert.DoesNotContain("BtnUpgrade", Buttons);

            // At 349, one gold short of 350, the general upgrade is greyed and ignored. At 400 it
            // costs 350, leaves 50 and doubles HP to 10000, but no orc summon appears.
            UI.Gold = 349;
            Run("click House");
            Assert.Equal("greyed: BtnUpgradeGeneral", Greyed);   // the next level's 350
            Run("click BtnUpgradeGeneral");
            Assert.Equal(349, UI.Gold);
            UI.Gold = 400;
            Run("click House", "click BtnUpgradeGeneral");
            Assert.Equal(50, UI.Gold);
            Assert.Equal(10000, UI.Hp);
            Assert.DoesNotContain("Summon62001", Buttons);
        }

        [Fact]
        public void ASummonBoughtWithGoldWalksToAnEnemyAndKillsItWithItsLevelsStats()
        {
            // The first summon is set to level 2 before the battle, so its HP and blows are level
            // 2's.
            GameStatic.m_SummonPrefs[0].level = 2;
            Battle(1, 1, 300);
            FixRandom(0.5);   // blows at their lowest
            Run("click House", "click BtnUpgradeHuman");
            // The enemy is placed 3 units right of camp A, so the summon has to walk to reach it.
            Game.SpawnSkeleton("11002", HouseController.instance.m_CampA.transform.position + new Vector3(3f, 0f, 0f));
            GameObject monster = Game.listCampB.Last();
            Run("click Summon61001");
            // 200 for the castle upgrade plus 75 for the summon, from 300.
            Assert.Equal(300 - 200 - 75, UI.Gold);
            // Level 2's HP is 1069.
            Assert.Contains("unit 61001 (ally) HP 1069/1069", Session.Show());
            Run("wait 5.5");
            Assert.Equal(60f - (44f - 3f), Hp(monster.GetComponent<EnemyEntity>()));   // a blow of level 2's lowest attack, less its defence
            Run("wait 3.5");
            // Within 9 s the enemy is dead, out of camp B, and counted once as a kill.
            Assert.DoesNotContain(monster, Game.listCampB);
            Assert.Equal(1, GameStatic.m_CountEnemyKilled);

            // Three general upgrades at this gold make the remaining human summons available.
            UI.Gold = 3000;
            for (int i = 0; i < 3; i++) Run("click House", "click BtnUpgradeGeneral", "wait 0.2");
            Run("click Summon61002", "click Summon61003", "click Summon61004");
            Assert.Equal(0, GameStatic.m_CountSpawnAllTeam);
            Run("click Summon61005");
            Assert.Equal(1, GameStatic.m_CountSpawnAllTeam);   // each of the five called: a whole team
        }

        [Fact]
        public void ASummonTakesWeakBlowsInFullAndFightsOnWhenItsTargetRunsOffOrDiesMidSkill()
        {
            // 61002 is spawned directly, so no gold is spent on it.
            Battle(1, 1, 100);
            FixRandom(0.5);
            Vector3 a = HouseController.instance.m_CampA.transform.position + new Vector3(2f, 0f, 0f);
            SummonEntity summon = Game.SpawnClone("61002", a).GetComponent<SummonEntity>();
            Game.SpawnSkeleton("11003", a + new Vector3(0.5f, 0f, 0f));
            EnemyEntity first = Game.listCampB.Last().GetComponent<EnemyEntity>();
            Run("wait 3");
            Assert.Equal(1103f - 13f, Hp(summon));   // a blow of 13, within its defence of 15, goes through in full

            first.transform.position += new Vector3(4f, 0f, 0f);   // out of its search: it turns to the next, and the first's death is no more its business
            Game.SpawnSkeleton("11003", summon.transform.position + new Vector3(0.3f, 0f, 0f));
            GameObject second = Game.listCampB.Last();
            Run("wait 1.5");
            first.HitDamage(1000f);
            // After the first target moves out of reach and then dies elsewhere, the summon keeps
            // the second enemy as its target.
            Assert.Same(second, summon.target);

            FixRandom(0.9);   // 61003's skill1, which strikes its target as it ends
            SummonEntity stunner = Game.SpawnClone("61003", a + new Vector3(0f, -0.8f, 0f)).GetComponent<SummonEntity>();
            // At 3.35 s the stunner is mid skill1. Its target is killed just before the skill
            // ends, and 0.3 s later nothing has thrown, and the stunner is back in its wait state.
            Run("wait 3.35");
            Assert.Equal("skill1", stunner.skeletonAnimation.state.ToString());
            stunner.target.GetComponent<EnemyEntity>().HitDamage(1000f);   // dead just before the skill ends
            Run("wait 0.3");
            Assert.DoesNotContain("Exception", Output.ToString());
            Assert.Equal("wait", stunner.skeletonAnimation.state.ToString());
        }

        [Fact]
        public void TheLevelsSoldiersJoinCampAOnTheirTimeSpanAndFightTheWave()
        {
            Battle(1, 1, 100);
            FixRandom(0.5);
            Session.Wait(7.92f - Time.time);   // the battle's clock: the tutorial held it
            // Before 7.92 s on the battle clock no 51001 soldier is present. By 8.04 s exactly two
            // have joined camp A.
            Assert.DoesNotContain("unit 51001", Session.Show());
            Run("wait 0.12");
            Vector3[] soldiers = Game.listCampA.Where(u => u.name == "51001").Select(u => u.transform.position).ToArray();
            Assert.Equal(2, soldiers.Length);   // at their points on the map: x 2.4, y -3.7 and -4.5 from its upper-left corner
            // x lies between -2.45 and -2.3, and y rounds to -0.5 and -1.3.
            Assert.All(soldiers, p => Assert.InRange(p.x, -2.45f, -2.3f));
            Assert.Equal(new[] { -0.5, -1.3 }, soldiers.Select(p => System.Math.Round(p.y, 1)));
            Run("wait 14");
            // Within 14 more seconds the soldiers have engaged the wave: either a kill is counted,
            // or an 11001 is below 30 HP.
            Assert.True(GameStatic.m_CountEnemyKilled > 0 || Game.listCampB.Any(m => m.name == "11001" && Hp(m.GetComponent<EnemyEntity>()) < 30f));
        }

        [Fact]
        public void ASoldierFightsOnWhenItsTargetRunsOffAndAMistOnAMistWearsOff()
        {
            GameStatic.m_SkillPrefs[2].Unlock = 1;
            Battle(2, 1, 100);
            FixRandom(0.5);
            Session.Wait(8.04f - Time.time);
            SoldierEntity soldier = Game.listCampA.Select(u => u.GetComponent<SoldierEntity>()).First(s => s != null);
            Vector3 p = soldier.transform.position;
            // Under the mist the soldier's def reads 4. It then leaves the mist and comes back in
            // while the mist lasts.
            Run("click BtnSupport2", "tap " + At(p), "wait 0.1");
            Assert.Equal(4, soldier.def);
            soldier.transform.position += new Vector3(0f, 3f, 0f);   // out of the mist and back in while it lasts
            Run("wait 0.1");
            soldier.transform.position = p;

            Game.SpawnSkeleton("11003", p + new Vector3(0.3f, 0f, 0f));
            EnemyEntity first = Game.listCampB.Last().GetComponent<EnemyEntity>();
            // As with the summon, a target that walks off and then dies does not stop the soldier:
            // it stays on the second enemy.
            Run("wait 2");
            first.transform.position += new Vector3(4f, 0f, 0f);
            Game.SpawnSkeleton("11003", soldier.transform.position + new Vector3(0.2f, 0f, 0f));
            GameObject second = Game.listCampB.Last();
            Run("wait 2");
            first.HitDamage(1000f);
            Assert.Same(second, soldier.target);
            Run("wait 0.3");
            // Once the mist is over, def is back at 3. The exit and re-entry did not leave a
            // lasting change.
            Assert.Equal(3, soldier.def);
        }

        [Fact]
        public void TheBossHitsWithItsHitboxThenItsAttacks()
        {
            Battle(1, 1, 100);
            FixRandom(0.5);   // the boss's blows are its lowest: 20, 12 past a summon's defence of 8
            GameObject summon = Game.SpawnClone("61001", Boss.transform.position + new Vector3(-1f, 0f, 0f));
            SummonEntity entity = summon.GetComponent<SummonEntity>();
            Run("wait 0.02");
            // A level 1 61001 starts at 851 HP.
            Assert.Equal(851f, Hp(entity));
            Run("wait 2");
            Assert.Equal(851f - 12f, Hp(entity));   // walking into the boss's hitbox
            Run("wait 3");
            // By 5 s a second blow has landed at least, so HP is at or below 827.
            Assert.True(Hp(entity) <= 851f - 24f);  // and its atk1, through Attack_20001
        }

        [Fact]
        public void SomeBossesSummonSkeletons()
        {
            // The summon spawned near the stage 4 boss draws its skill1, which brings out five
            // 11021 skeletons within 4 s.
            Battle(4, 1, 100);
            FixRandom(0.95);   // past the 90 in 100 of atk1: skill1
            Game.SpawnClone("61001", Boss.transform.position + new Vector3(-0.3f, 0f, 0f));
            Run("wait 4");
            Assert.Equal(5, Game.listCampB.Count(m => m.name == "11021"));
        }

        [Fact]
        public void KillingTheBossWinsAndTheStageKeepsTheModesStarsAndUnlocksTheNextOnTheMap()
        {
            Battle(1, 2, 100);
            // The boss is killed outright in mode 2, and the result shows a win a tenth of a
            // second later.
            Boss.HitDamage(100000f);
            Run("wait 0.1");
            Assert.Contains("result: win", Session.Show());
            Run("click BtnContinue", "wait 2");
            Assert.Equal("game", Host.SceneName);   // not before the result's show ends
            // The second continue leaves the battle. Quit saves, and after a reset and reboot the
            // map is opened from the menu.
            Run("click BtnContinue", "wait 2", "quit");
            ResetGameStatic();
            Boot();
            Run("click BtnPlay", "wait 4.5");
            // Mode 2 leaves two stars on Stage1 (tongguang2). Stage2 now draws xinguang instead of
            // the locked xinguang2 still shown on Stage3.
            Assert.Equal("tongguang2", Host.Find("Stage1").GetComponent<tk2dSprite>().CurrentSprite.name);
            Assert.Equal("xinguang", Host.Find("Stage2").GetComponent<tk2dSprite>().CurrentSprite.name);
            Assert.Equal("xinguang2", Host.Find("Stage3").GetComponent<tk2dSprite>().CurrentSprite.name);
        }

        [Fact]
        public void TheOrcUpgradesCostTheirPricesAndUnlockTheOrcSummons()
        {
            Battle(1, 1, 5000);
            // The orc upgrade costs 225 and the general after it 400. Each round checks that one
            // gold short spends nothing and that the exact price leaves 0. HP goes to 5000, then
            // 10000, with one orc icon and no human icon shown.
            int[] costs = { 225, 400 };
            int[] hps = { 5000, 10000 };
            int[] icons = { 1, 1 };
            for (int i = 0; i < 2; i++)
            {
                string button = i == 0 ? "BtnUpgradeOrc" : "BtnUpgradeGeneral";
                UI.Gold = costs[i] - 1;
                Run("wait 0.2", "click House");
                if (i > 0) Assert.Contains("text UpgradeCost: " + costs[i], Session.Show());
                Run("click " + button, "wait 0.2");
                Assert.Equal(costs[i] - 1, UI.Gold);
                UI.Gold = costs[i];
                Run("click House", "click " + button);
                Assert.Equal(0, UI.Gold);
                Assert.Equal(hps[i], UI.Hp);
                Assert.Equal(icons[i], UI.OrcIcons.Count(o => o.activeSelf));
                Assert.DoesNotContain(UI.HumanIcons, h => h.activeSelf);
            }
        }

        [Fact]
        public void ASummonCostsItsPriceThenWaitsFiveSecondsAndWithoutGoldNothingIsSpent()
        {
            Battle(1, 1, 300);
            // 300 - 200 - 75 leaves 25.
            Run("click House", "click BtnUpgradeHuman");
            Run("click Summon61001");
            Assert.Equal(25, UI.Gold);
            Assert.DoesNotContain("Summon61001", Buttons);   // cooling down
            Run("wait 4.9");
            Assert.DoesNotContain("Summon61001", Buttons);
            // After 5 s the summon is listed again but greyed, since 25 is less than its 75. A
            // click then spends nothing and spawns no second unit.
            Run("wait 0.2");
            Assert.Equal("greyed: Summon61001", Greyed);
            Run("click Summon61001");
            Assert.Equal(25, UI.Gold);
            Assert.Single(Game.listCampA, u => u.name == "61001");
        }

        [Fact]
        public void TheBossGuardsItsPointUntilTheLastWaveThenGoesForCampA()
        {
            Battle(1, 1, 100);
            // The castle HP is set very high so that camp A's castle outlasts the long waits
            // below.
            UI.Hp = 100000;
            Vector3 point = Boss.transform.position;
            Session.Wait(8.12f - Time.time);   // the soldiers, come at 8 s, die: nothing comes near the boss
            foreach (SoldierEntity soldier in Game.listCampA.Select(u => u.GetComponent<SoldierEntity>()).Where(s => s != null).ToList()) soldier.Die();
            // At about 28.8 s the boss is still within 1.3 of its starting point and has no
            // target. Half a second later it targets a camp A unit, and 10 s on it is more than 4
            // to the left of where it started.
            Run("wait 20.7");
            Assert.InRange(Vector2.Distance(Boss.transform.position, point), 0f, 1.3f);
            Assert.Null(Boss.target);
            Run("wait 0.5");
            Assert.Contains(Boss.target, Game.listCampA);
            Run("wait 10");
            Assert.True(Boss.transform.position.x < point.x - 4f);
        }
    }
}
