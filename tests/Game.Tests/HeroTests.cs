/*
 * Plays stage battles with the hero kept in camp A and checks its controls and abilities: walking
 * and attacking where tapped, skill icons and their cooldowns, falling and the thirty-second
 * respawn, bag items, support skills, pause, the first stage's tutorial, the minimap, and the own
 * skills of three heroes. Battle here pins every random roll to 0.5 before it boots, and Spawn
 * places monsters at absolute positions rather than relative to the castle. Results are read from
 * the session's screen text, from private HP and death fields read by reflection, and from the
 * objects in the host's scene.
 */
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HeroTests : GameTest
    {
        /// <summary>
        /// Null while the hero is out of camp A, such as during a respawn.
        /// </summary>
        static PlayerEntity Hero { get { return Game.listCampA.Select(u => u.GetComponent<PlayerEntity>()).FirstOrDefault(p => p != null); } }
        static string Shown { get { return Session.Show(); } }
        /// <summary>
        /// Takes the screen's buttons line, drops its 9-character "buttons: " label, and looks for
        /// the name among the comma-separated buttons.
        /// </summary>
        static bool Clickable(string button) { return Shown.Split('\n').First(l => l.StartsWith("buttons: ")).Substring(9).Split(", ").Contains(button); }
        /// <summary>
        /// Reads the monster's private dead field by reflection.
        /// </summary>
        static bool Dead(EnemyEntity e) { return (bool)Scenes.Field(e, "dead").GetValue(e); }

        /// <summary>A battle of the stage with the hero at camp A's first point, the tutorial closed on stage 1.</summary>
        void Battle(int stage = 1)
        {
            // From here on, Random.value answers 0.5 and Random.Range(int,int) its lower bound,
            // until a test pins another value.
            FixRandom(0.5);
            Battle(stage, 1);
        }

        EnemyEntity Spawn(string id, float x, float y)
        {
            Game.SpawnSkeleton(id, new Vector3(x, y, 0f));
            EnemyEntity monster = Game.listCampB.Last().GetComponent<EnemyEntity>();
            Run("wait 0.01");
            return monster;
        }

        [Fact]
        public void TheHeroAppearsWalksWhereTappedAttacksTheMonsterTappedAndFightsThoseNearItself()
        {
            Battle();
            // The hero starts at (-3, -0.5), camp A's first point, waiting for a target.
            Assert.Contains("unit 90001 (ally) HP 1500/1500 Searching [wait] at (-3.00, -0.50)", Shown);

            Run("tap -1 -1");
            Assert.NotNull(Host.Find("Navigation_Correct(Clone)"));
            Run("wait 2.5");
            Assert.InRange(Vector2.Distance(new Vector2(-1f, -1f), Hero.transform.position), 0f, 0.1f);

            // Seen from the hero's new spot at (-1, -1), far is 4 away and near 1.5; the tap
            // chooses far, so near must outlive it, and the hero turns to near only once far is
            // dead.
            EnemyEntity far = Spawn("11001", 3f, -1f), near = Spawn("11001", 0.5f, -1f);
            // At aims 0.15 above the monster's feet, where its body takes the tap.
            Run("tap " + At(far.transform.position));
            Assert.NotNull(Host.Find("Navigation_Anim(Clone)"));
            Run("wait 5");
            Assert.True(Dead(far));
            Assert.False(Dead(near));
            Run("wait 3");
            Assert.True(Dead(near));
        }

        [Fact]
        public void ASkillIconCastsTheHerosSkillThenCoolsDown()
        {
            Battle();
            // 0.4 to the right of the hero at (-3, -0.5), close enough for the skill.
            EnemyEntity monster = Spawn("12001", -2.6f, -0.5f);
            Run("wait 0.5", "click BtnSkill1");
            Assert.NotNull(monster.transform.Find("Effect_Stun(Clone)"));
            Run("wait 0.6");
            Assert.True(Dead(monster));
            Assert.False(Clickable("BtnSkill1"));
            Run("wait 5");
            Assert.Contains("text SkillCooldown1: 14", Shown);
            // 0.6 + 5 + 14.5 = 20.1 s after the cast, the icon can be clicked again.
            Run("wait 14.5");
            Assert.True(Clickable("BtnSkill1"));
        }

        [Fact]
        public void AtZeroHpTheSkillsLockAndTheHeroComesBackAfterTheThirtySecondMask()
        {
            Battle();
            PlayerEntity hero = Hero;
            EnemyEntity brute = Spawn("12009", -2.9f, 0f);   // fights the hero, then the castle once the hero walks off
            // The first wait lets the brute engage the hero; the tap then sends the hero off to
            // (1, -0.35), and the four seconds let the brute turn on the castle.
            Run("wait 3.5", "tap 1 -0.35", "wait 4");
            // 5000 is far more than the hero's 1500 HP.
            hero.HitDamage(5000f);
            Assert.Same(HouseController.instance.m_CampA, brute.target);   // the hero's fall is not its own
            brute.HitDamage(100000f);
            Run("wait 0.1");
            Assert.False(Clickable("BtnSkill1"));
            Assert.DoesNotContain(hero.gameObject, Game.listCampA);
            GameObject mask = Host.Objects.First(o => o.name == "RespawnMask");
            Assert.True(mask.activeSelf);

            // 29.9 s after the fall there is still no hero; 0.2 s later, past 30 s, it is back at
            // full HP, with the skill icon clickable and the mask hidden.
            Run("wait 29.8");
            Assert.Null(Hero);
            Run("wait 0.2");
            Assert.Contains("unit 90001 (ally) HP 1500/1500", Shown);
            Assert.True(Clickable("BtnSkill1"));
            Assert.False(mask.activeSelf);

            UI.Hp = 100000;
            Hero.HitDamage(5000f);
            // After 29.9 s of the second respawn, the next 0.2 s brings the hero back under the
            // boss.
            Run("wait 29.9");
            FixRandom(0.1);   // the boss's blow bleeds
            Boss.transform.position = new Vector3(-3f, -0.5f, 0f);   // over camp A's first point: it hits the hero as it comes back
            Run("wait 0.2");
            // The hero must take the boss's blow on the frame it comes back, without an exception
            // in the log.
            Assert.DoesNotContain("Exception", Output.ToString());
            Assert.True(Hero.currentHp < 1500f);

            Hero.HitDamage(5000f);
            // Destroying the castle gives the battle its result while the hero is down.
            HouseController.instance.m_CampA.GetComponent<HouseHealth>().HitDamage(100000f);
            Run("wait 30.1");
            Assert.Null(Hero);   // after the result, no hero comes back
        }

        [Fact]
        public void BagItemsGiveGoldOrActOnTheUnitsInReach()
        {
            Battle();
            // BtnItem0 costs these 10 diamonds and gives 500 gold.
            GameStatic.Diamond = 10;
            Run("click BtnBag");
            int gold = UIController.Instance.Gold;
            Run("click BtnItem0");
            Assert.Equal(gold + 500, UIController.Instance.Gold);
            Assert.Equal(0, GameStatic.Diamond);

            PlayerEntity hero = Hero;
            EnemyEntity struck = Spawn("12001", 2f, -1f), frozen = Spawn("11003", 3.5f, -0.3f);
            // Item 1 is tapped on struck and items 3 and 5 on frozen; the next command tries items
            // 2 and 4 at the hero's point.
            Run("click BtnItem1", "tap 2 -1", "click BtnItem3", "tap 3.5 -0.3", "click BtnItem5", "tap 3.5 -0.3");
            Run("click BtnItem2", "tap -3 -0.5", "click BtnItem4", "tap -3 -0.5", "wait 0.1");
            Assert.True(Dead(struck));
            Assert.Equal(0f, frozen.GetComponent<PolyNavAgent>().maxSpeed);
            Assert.NotNull(frozen.transform.Find("Effect_Freeze(Clone)"));
            Assert.NotNull(frozen.transform.Find("Effect_Poison(Clone)"));
            // Below the 80 HP an 11003 has in mode 1.
            Assert.True(Hp(frozen) < 80f);
            // Together, items 2 and 4 raise the hero's attack to 96–144 and shorten its interval
            // to 0.6 s.
            Assert.Equal(new[] { 96, 144 }, new[] { hero.atkMin, hero.atkMax });
            Assert.Equal(0.6f, hero.atkInterval, 3);
            Assert.Equal(new[] { 0, 0, 1, 2, 3, 4 }, GameStatic.m_ItemBagPrefs.Select(i => i.Quantity));
        }

        [Fact]
        public void SupportSkillsActWhereTappedThenCoolDown()
        {
            // The support skills are unlocked in the prefs before Battle boots, so every support
            // icon is there.
            foreach (SkillPrefs skill in GameStatic.m_SkillPrefs) skill.Unlock = 1;
            Battle();
            PlayerEntity hero = Hero;
            EnemyEntity monster = Spawn("12001", 1f, -1f);
            // Choosing support 0, then 3, then 0 again leaves 0 chosen; its tap lands 0.71 to the
            // right of the monster, still close enough for the five meteorites to kill it.
            Run("click BtnSupport0", "click BtnSupport3", "click BtnSupport0", "tap " + At(monster.transform.position + new Vector3(0.71f, 0f)), "wait 0.1");
            Assert.True(Dead(monster));
            Assert.Equal(5, Host.Objects.Count(o => o.name == "Meteorite(Clone)"));
            Assert.False(Clickable("BtnSupport0"));
            Assert.Contains("text SupportCooldown0: 80", Shown);

            hero.currentHp = 1000f;
            SummonEntity summon = Game.SpawnClone("61001", new Vector3(-2.6f, -0.5f, 0f)).GetComponent<SummonEntity>();
            Run("click BtnSupport1", "tap -3 -0.5", "click BtnSupport2", "tap -3 -0.5", "wait 0.1");
            // One heal of 22 takes 1000 to 1022, and defence rises from 15 to 21 for the hero and
            // from 8 to 11 for the summon.
            Assert.Equal(1022f, hero.currentHp);
            Assert.Contains("text value: +22", Shown);
            Assert.Equal(new[] { 21, 11 }, new[] { hero.def, summon.def });
            Vector3 away = new Vector3(0f, 3f, 0f);   // both step out of the mist and back in while it lasts: a second mist on the first
            hero.transform.position += away;
            summon.transform.position += away;
            Run("wait 0.1");
            hero.transform.position -= away;
            summon.transform.position -= away;
            Run("wait 2");
            // Two more heals of 22: 1022 + 44 = 1066.
            Assert.Equal(1066f, hero.currentHp);
            Run("wait 2.2");
            // Once the mist ends, the defences fall back to 15 and 8.
            Assert.Equal(new[] { 15, 8 }, new[] { hero.def, summon.def });

            EnemyEntity target = Spawn("12001", 3f, -0.5f);
            // The tower is placed one unit below the monster, and its bullet is aimed at it.
            Run("click BtnSupport3", "tap 3 -1.5", "wait 1.6");
            Assert.NotNull(Host.Find("Tower(Clone)"));
            Assert.Same(target.transform, Host.Find("bullet_90002(Clone)").GetComponent<bullet_90002>().end);
        }

        [Fact]
        public void PauseStopsTheBattleResumesTogglesSoundAndLeavesForTheMapOrRestarts()
        {
            Battle();
            Run("click BtnPause", "wait 0.6");
            int gold = UIController.Instance.Gold;
            // The gold read once the pause has taken hold must not change over 3 more seconds.
            Run("wait 3");
            Assert.Contains("dialogs: Dialog_Pause", Shown);
            Assert.Equal(gold, UIController.Instance.Gold);
            Run("click BtnPauseMusic", "click BtnPauseSound");
            Assert.Equal(new[] { 0, 0 }, new[] { GameStatic.Music, GameStatic.Sound });
            Assert.True(Host.Find("XMusic").activeSelf);
            Run("click BtnPauseMusic");
            Assert.Equal(1, GameStatic.Music);

            Run("click BtnPauseResume", "wait 2");
            Assert.True(UIController.Instance.Gold > gold);
            Run("key escape", "wait 0.6");
            // Escape pauses too: the game clock stops.
            Assert.Equal(0f, Time.timeScale);

            Run("click BtnPauseRestart", "wait 2.1");
            // The restart loads the game scene a second time, with gold back at the start's 101.
            Assert.Equal(2, Output.ToString().Split('\n').Count(l => l.Trim() == "[scene] game"));
            Assert.Equal(101, UIController.Instance.Gold);
            // The reloaded stage 1 shows its tutorial again, so it is closed before pausing and
            // leaving for the map.
            Run("click BtnTutorialClose", "wait 0.75", "click BtnPause", "click BtnPauseBack", "wait 2.1");
            Assert.Equal("map", Host.SceneName);
        }

        [Fact]
        public void TheTutorialShowsOnTheFirstStageAndPausesTheBattleUntilClosed()
        {
            // Boots and loads the scene without Battle, so the tutorial is left open.
            Boot();
            GameStatic.m_StageSelected = 0;
            Host.LoadScene("game");
            Run("wait 1");
            int gold = UIController.Instance.Gold;
            // Gold read while the tutorial is up must not change over 3 seconds.
            Run("wait 3");
            Assert.Contains("dialogs: Dialog_Tutorial", Shown);
            Assert.Equal(gold, UIController.Instance.Gold);
            Run("click BtnTutorialClose", "wait 0.75", "wait 1");
            Assert.DoesNotContain("Dialog_Tutorial", Shown);
            Assert.True(UIController.Instance.Gold > gold);

            // Stage index 1, the second stage, has no tutorial.
            GameStatic.m_StageSelected = 1;
            Host.LoadScene("game");
            Run("wait 1");
            Assert.DoesNotContain("Dialog_Tutorial", Shown);
        }

        [Fact]
        public void TheMinimapShowsEachUnitAsAnIconAndItsFrameFollowsTheCamera()
        {
            Battle();
            EnemyEntity monster = Spawn("11001", 2f, -1f);
            Run("wait 0.1");
            Transform icons = Host.Find("MinimapIcons").transform;
            Assert.Equal(new[] { "icon_hero(Clone)", "icon_monster(Clone)" }, MinimapController.mapObjects.Select(o => o.icon.name));
            Assert.All(MinimapController.mapObjects, o => Assert.Same(icons, o.icon.transform.parent));
            // the map runs from x -4.8 to 9.6, the minimap from -1.5 to 1.5
            Assert.Equal(-1.125f, MinimapController.mapObjects[0].icon.transform.localPosition.x, 2);
            // The monster's icon follows the same mapping as the hero's, whose x of -3 gives (-3 +
            // 4.8) / 14.4 * 3 - 1.5 = -1.125.
            Assert.InRange(MinimapController.mapObjects[1].icon.transform.localPosition.x - ((monster.transform.position.x + 4.8f) / 14.4f * 3f - 1.5f), -0.01f, 0.01f);

            // The frame marks the camera's view on the minimap.
            Transform frame = Camera.main.GetComponent<CameraDragMove>().m_CommViewMinimap;
            float Seen() { return (Camera.main.transform.position.x + 4.8f) / 14.4f * 3f - 1.5f; }   // the camera's middle on the minimap
            Assert.Equal(Seen(), frame.localPosition.x, 3);
            // After a drag the frame moves with the camera.
            Run("drag 2 1 1 1");
            Assert.Equal(Seen(), frame.localPosition.x, 3);

            monster.HitDamage(100f);
            // Within 1.1 s of the kill the monster's icon is gone, leaving only the hero's.
            Run("wait 1.1");
            Assert.Single(MinimapController.mapObjects);
        }

        [Fact]
        public void FocusFireSpeedsTheWindrunnersAttacksByItsPercentageForItsTimeAndCoolsDownForty()
        {
            // Selects hero slot 3 and gives it a 90002 entry.
            GameStatic.m_HeroSelected = 3;
            GameStatic.m_HeroPrefs[3] = new HeroPrefs("90002", 1, 1, 1, 1, 0, 0);
            Battle();
            PlayerEntity hero = Hero;
            Assert.Equal(1f, hero.atkInterval);
            Run("click BtnSkill2", "wait 0.1");
            // The interval of 1 drops to 0.8 for the skill's 5 seconds.
            Assert.Equal(0.8f, hero.atkInterval, 3);
            Run("wait 5");
            Assert.Equal(1f, hero.atkInterval);
            // 0.1 + 5 + 34.6 = 39.7 s after the click the skill is still cooling down; 0.3 s
            // later, at 40 s, it is back.
            Run("wait 34.6");
            Assert.False(Clickable("BtnSkill2"));
            Run("wait 0.3");
            Assert.True(Clickable("BtnSkill2"));
        }

        [Fact]
        public void EarthshockStunsTheMonstersThatTheBarbariansBladeTouches()
        {
            GameStatic.m_HeroSelected = 2;
            GameStatic.m_HeroPrefs[2] = new HeroPrefs("90003", 1, 1, 1, 1, 0, 0);
            Battle();
            // 1.5 to the right of the hero at -3.
            EnemyEntity monster = Spawn("12009", -1.5f, -0.5f);
            Run("click BtnSkill2", "wait 1.2");
            // 150 from the skill less the brute's 25 defence: 4000 - 125 = 3875.
            Assert.Equal(4000f - (150f - 25f), Hp(monster));
            Assert.NotNull(monster.transform.Find("Effect_Stun(Clone)"));
        }

        [Fact]
        public void LinasFireStrikeHitsATappedMonsterBeyondHerReachAndHerFireBeastStrikesOnAndOn()
        {
            GameStatic.m_HeroSelected = 1;
            GameStatic.m_HeroPrefs[1] = new HeroPrefs("90005", 1, 1, 1, 1, 0, 1);
            Battle();
            EnemyEntity monster = Spawn("12009", -0.7f, -0.5f);
            // The monster at -0.7 is 2.3 from the hero at -3; the tap makes it the target, and the
            // skill strikes it there.
            Run("tap " + At(monster.transform.position), "click BtnSkill2", "wait 0.6");
            Assert.DoesNotContain("Exception", Output.ToString());
            Assert.Equal(4000f - (150f - 25f), Hp(monster));

            Run("wait 0.5", "click BtnSkill4", "wait 3");   // the meteor falls and leaves the fire beast
            IC_61016 beast = Host.Objects.Select(o => o.GetComponent<IC_61016>()).First(b => b != null);
            // With the hero taken out, only the beast hits the monster.
            WithoutHero();
            // The monster is put 0.3 to the beast's right.
            monster.transform.position = beast.transform.position + new Vector3(0.3f, 0f, 0f);
            Run("wait 1");
            // The HP after this second is the base for measuring the beast's next blow.
            float hp = Hp(monster);
            Run("wait 1.5");
            Assert.Equal(hp - 10f, Hp(monster));   // its next blow: 10, within the monster's defence
            Assert.DoesNotContain("Exception", Output.ToString());
        }
    }
}
