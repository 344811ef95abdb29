/*
 * Drives stage-1 battles through the session's commands and checks what the game shows and keeps:
 * the map and HUD at the start, gold income and kill drops, wave timing, arrows and the castle's
 * HP, losing, camera drags, target choice, defence and monster stats by mode. Each test starts
 * from GameTest's fresh device, and this class's Battle then takes the hero out so that only
 * monsters, soldiers and the castle act. Where a random drop decides the outcome, FixRandom pins
 * the roll before the kill, and results are read from the screen text, GameStatic, the UI
 * controller and the host's objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : GameTest
    {
        static Vector3 Castle { get { return HouseController.instance.m_CampA.transform.position; } }

        /// <summary>
        /// Hides GameTest.Battle with the same signature, so every battle in this class has no hero
        /// in camp A to fight the spawned monsters.
        /// </summary>
        new void Battle(int stage, int mode)
        {
            base.Battle(stage, mode);
            WithoutHero();
        }

        /// <summary>A monster dx from the castle, one frame on (started).</summary>
        EnemyEntity Spawn(string id, float dx)
        {
            Game.SpawnSkeleton(id, Castle + new Vector3(dx, 0f, 0f));
            // The new monster is the last one in camp B; the 0.01 wait runs a frame so its
            // start-up is done before a test hits it.
            EnemyEntity monster = Game.listCampB.Last().GetComponent<EnemyEntity>();
            Run("wait 0.01");
            return monster;
        }


        [Fact]
        public void ABattleSetsUpTheStagesMapHudAndFirstWave()
        {
            Battle(1, 1);
            Assert.NotNull(Host.Find("map_cd_01_001(Clone)"));
            string screen = Session.Show();
            Assert.Contains("scene: game", screen);
            Assert.Contains("text HouseHp: 500/500", screen);
            Assert.Contains("text Gold: 101", screen);

            // 5.3 s is past the first wave's arrival at 5 s (see the wave test), so both of its
            // 11001 monsters are out and the counter reads 1 of 3 waves.
            Run("wait 5.3");
            screen = Session.Show();
            Assert.Equal(2, screen.Split('\n').Count(l => l.StartsWith("unit 11001 (enemy) HP 30/30 Chasing")));
            Assert.Contains("text WayMonster: 1/3", screen);
        }

        [Fact]
        public void GoldComesEachSecondFromKillsAndFromADroppedCoinClicked()
        {
            Battle(1, 1);
            Run("wait 10");
            // 101 at the start plus 10 over these 10 seconds gives 111.
            Assert.Equal(111, UI.Gold);

            FixRandom(0.05);   // the gold band of the drop odds: a coin of 8
            Spawn("11001", 3f).HitDamage(100f, EffectType.blood_red);
            // The kill itself gives 3 gold, before the dropped coin is picked up.
            Assert.Equal(111 + 3, UI.Gold);
            Assert.Contains("kill_reward(Clone)", Host.Objects.Select(o => o.name));
            Run("wait 0.02", "click gold_reward(Clone)", "click gold_reward(Clone)");   // a second tap before it goes gives nothing
            Assert.Equal(111 + 3 + 8, UI.Gold);
            Assert.Contains("text Gold: 122", Session.Show());
        }

        [Fact]
        public void RangedMonstersShootArrowsAndWavesWalkToTheCastleAndHitIt()
        {
            Battle(1, 1);
            // By 2.8 s this archer, 2 units from the castle, has an arrow in flight; by 3.8 s it
            // has landed and cost the castle 7 to 9 HP.
            Spawn("11004", 2f);
            Run("wait 2.8");
            Assert.NotNull(Host.Find("arrow(Clone)"));
            Run("wait 1");
            Assert.Null(Host.Find("arrow(Clone)"));
            Assert.InRange(500f - UI.CurrentHouseHp, 7f, 9f);

            float hp = UI.CurrentHouseHp;
            Run("wait 6");   // the allied soldiers, come at 8 s, die: the first wave walks on to the castle
            // ToList copies the soldiers first, so listCampA is not being enumerated while each
            // Die runs.
            foreach (SoldierEntity soldier in Game.listCampA.Select(u => u.GetComponent<SoldierEntity>()).Where(s => s != null).ToList()) soldier.Die();
            Run("wait 30");
            List<GameObject> walkers = Game.listCampB.Where(m => m.name == "11001").ToList();
            Assert.Equal(2, walkers.Count);
            Assert.All(walkers, m => Assert.InRange(m.transform.position.x, Castle.x, Castle.x + 1f));
            Assert.Contains("unit 11001 (enemy) HP 30/30 Attacking", Session.Show());
            Assert.True(UI.CurrentHouseHp < hp);
        }

        [Fact]
        public void LosingStopsTheBattleShowsLoseAndContinueSavesAndGoesToTheMap()
        {
            Battle(1, 1);
            Spawn("11001", 0.2f);
            // Takes 497 of the 500 HP, leaving 3, so the monster standing 0.2 away ends the battle
            // with its own blows.
            HouseController.instance.m_CampA.GetComponent<HouseHealth>().HitDamage(497f);
            Run("wait 0.1");
            Assert.Null(Host.Find("Dialog_WinLose(Clone)"));   // not before the house HP reaches zero
            Run("wait 3");
            string screen = Session.Show();
            Assert.Contains("dialogs: Dialog_WinLose(Clone)", screen);
            Assert.Contains("result: lose", screen);
            Assert.Contains("text HouseHp: 0/500", screen);
            int gold = UI.Gold;
            // Once the battle is lost, four more seconds bring no more gold.
            Run("wait 4");
            Assert.Equal(gold, UI.Gold);
            Assert.Equal(2, Game.listCampB.Count);   // the monster and the boss

            GameStatic.Diamond = 9;
            Run("click BtnContinue", "click BtnContinue", "wait 2");
            Assert.Equal("map", Host.SceneName);
            Assert.Single(Output.ToString().Split('\n'), l => l == "[scene] map");   // a double tap goes once
            // Saved looks the value up under the encrypted key and decrypts it, so this reads what
            // Continue wrote to the prefs.
            Assert.Equal("9", Saved("Diamond"));
        }

        [Fact]
        public void ADragPansTheCameraWithinTheMapsEdges()
        {
            Battle(1, 1);
            Transform cam = Camera.main.transform;
            Assert.Equal(0f, cam.position.x, 3);
            // The camera moves against the finger: a drag of -3 in x takes it from 0 to 3; the
            // next, of -8, would take it to 11 but it stops at 4.8; the last, of +8, would take it
            // to -3.2 but it stops at 0.
            Run("drag 2 1 -1 1");
            Assert.Equal(3f, cam.position.x, 2);
            Run("drag 3 1 -5 1");
            Assert.Equal(4.8f, cam.position.x, 2);
            Run("drag 4 1 12 1");
            Assert.Equal(0f, cam.position.x, 2);
        }

        [Fact]
        public void FindTargetPicksTheNearestLivingCandidate()
        {
            Battle(1, 1);
            GameObject self = new GameObject("self");
            GameObject Unit(float x) { GameObject u = new GameObject("u" + x); u.transform.position = new Vector3(x, 0f, 0f); return u; }
            GameObject dead = Unit(0.5f), hidden = Unit(1f), near = Unit(-2f), far = Unit(3f);
            // Destroy takes effect at the end of the frame, so the wait leaves dead a destroyed
            // object before the search.
            UnityEngine.Object.Destroy(dead);
            hidden.SetActive(false);
            Run("wait 0.02");
            // From self at the origin, near is 2 away and far is 3; dead and hidden are closer but
            // are skipped.
            Assert.Same(near, Game.FindTarget(self, new List<GameObject> { far, dead, hidden, near }));
            // With no living or active candidate, the result is null.
            Assert.Null(Game.FindTarget(self, new List<GameObject> { dead, hidden }));
        }

        [Fact]
        public void EachWaveComesItsTimeSpanAfterThePreviousOneAndTheLastIsAnnounced()
        {
            Battle(1, 1);
            bool lastWay = false;
            UnityEngine.Events.UnityAction<GameEventArgs> onLastWay = a => lastWay = true;
            GameEventManager.StartListening("OnLastWay", onLastWay);
            // The boss is out from the start; waves come at 5, 17 and 29 s, 12 s apart, with 2, 2
            // and 3 monsters, and each pair of times brackets one arrival.
            int[] counts = { 1, 3, 3, 5, 5, 8 };   // the boss, then the waves
            float[] times = { 4.9f, 5.1f, 16.9f, 17.1f, 28.9f, 29.1f };
            for (int i = 0; i < times.Length; i++)
            {
                // Waits up to the next absolute time; the invariant culture keeps a dot as the
                // decimal point in the command.
                Run("wait " + (times[i] - Time.time).ToString(System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(counts[i], Game.listCampB.Count + GameStatic.m_CountEnemyKilled);   // those the soldiers killed too
                Assert.Equal(i == 5, Game.CheckLastWay());
                Assert.Equal(i == 5, lastWay);
            }
            GameEventManager.StopListening("OnLastWay", onLastWay);
        }

        [Fact]
        public void AHitLosesTheMonstersDefenceUnlessItIsNoMore()
        {
            Battle(1, 1);
            EnemyEntity m = Spawn("11002", 5f);   // hp 60, def 3
            // A hit loses the defence: 60 - (10 - 3) = 53. A hit of 3 is not above the defence of
            // 3, so all of it lands: 53 - 3 = 50.
            m.HitDamage(10f);
            Assert.Equal(53f, Hp(m));
            m.HitDamage(3f);
            Assert.Equal(50f, Hp(m));
        }

        [Theory]
        [InlineData(1, 80, 13, 4)]
        [InlineData(2, 120, 20, 6)]
        [InlineData(3, 160, 26, 8)]
        public void HarderModesScaleTheMonstersStats(int mode, int hp, int atkMin, int def)
        {
            Battle(1, mode);
            EnemyEntity m = Spawn("11003", 5f);
            // Against mode 1's 80 HP, 13 attack and 4 defence, modes 2 and 3 give about 1.5 and 2
            // times as much: 120/20/6 and 160/26/8.
            Assert.Equal(new[] { hp, atkMin, def }, new[] { m.hp, m.atkMin, m.def });
        }

        [Theory]
        [InlineData(0.0280, "diamond_reward(Clone)")]
        [InlineData(0.1214, "gold_reward(Clone)")]
        [InlineData(0.1216, null)]
        public void AKillDropsAGemOrACoinByTheOdds3And10In107(double roll, string drop)
        {
            Battle(1, 1);
            // 3/107 is about 0.02804 and 13/107 about 0.12150: a roll of 0.0280 falls in the gem
            // band, 0.1214 in the coin band above it, and 0.1216 past both, so nothing drops.
            FixRandom(roll);
            Spawn("11001", 3f).HitDamage(100f, EffectType.blood_red);
            string[] names = { "diamond_reward(Clone)", "gold_reward(Clone)" };
            // Only the two reward names are compared, so other clones in the scene do not affect
            // the check.
            Assert.Equal(drop == null ? new string[0] : new[] { drop }, Host.Objects.Select(o => o.name).Where(names.Contains).ToArray());
            if (drop != null) Run("wait 0.02", "click " + drop, "click " + drop);
            Assert.Equal(drop == names[0] ? 1 : 0, GameStatic.Diamond);   // a gem of 1, given once however often it is tapped
        }
    }
}
