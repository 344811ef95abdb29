/*
 * Registers factories for the battle scene's prefabs, builds the scene's fixed objects, and writes
 * a running battle out as text. RegisterGame only maps resource paths to factory lambdas in
 * Host.Prefabs. BuildGame then creates the pool, the effect list, the camera anchors, the
 * GameController, the HUD and the castle, and loads the effect prefabs by the same paths
 * RegisterGame registers. Field and Set reach fields by reflection. The builders use them to fill
 * fields the scene classes may keep non-public, and ShowBattle uses them to read unit state from
 * whichever health component a unit has.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using PathologicalGames;
using Spine.Unity;
using Tiled2Unity;
using UnityEngine;

namespace Play
{
    // Scene "game" (the battle) and the prefabs it loads.
    public static partial class Scenes
    {
        /// <summary>GameResources' keys: the effect prefabs under effect/general/.</summary>
        static readonly string[] Effects = { "blood_red", "blood_white", "crit", "miss", "bzzt", "kapow", "kboom", "oof", "pow",
            "puff", "shunt", "sok", "whaam", "zap", "kill_reward", "gold_reward", "diamond_reward", "Effect_Freeze", "Effect_Poison", "Effect_Stun" };

        /// <summary>
        /// Thirty map paths, numbered 001 to 030, each under the set its number falls in: 1–5
        /// cd_01, 6–10 cd_02, 11–16 cd_03, 17–20 cd_04 and 21–30 sm_01. For example, i = 17 gives
        /// "map/map_cd_04_017".
        /// </summary>
        static readonly string[] MapNames = Enumerable.Range(1, 30).Select(i => "map/map_" +
            (i <= 5 ? "cd_01" : i <= 10 ? "cd_02" : i <= 16 ? "cd_03" : i <= 20 ? "cd_04" : "sm_01") + "_" + i.ToString("000")).ToArray();

        /// <summary>
        /// Only fills the factory table: no object is built until a path is asked for, and each
        /// call of a factory runs its builder again.
        /// </summary>
        static partial void RegisterGame()
        {
            // Substring(4) drops the "map/" prefix, so the root object is named like
            // "map_cd_01_001". Each lambda captures its own name, since foreach gives every pass a
            // fresh loop variable.
            foreach (string map in MapNames) Host.Prefabs[map] = () => MapPrefab(map.Substring(4));
            // Monster ids 11001–11023 and 12001–12020, 43 in all, each under "monster/<id>".
            for (int id = 11001; id <= 11023; id++) RegisterMonster(id.ToString());
            for (int id = 12001; id <= 12020; id++) RegisterMonster(id.ToString());
            // Effects[0] and Effects[1], the two blood words, get a Spine blood effect; Take(2)
            // ties this to the array's order.
            foreach (string word in Effects.Take(2)) Host.Prefabs["effect/general/" + word] = () => Blood(word);
            // Effects[2..13], from "crit" to "zap", become word sprites; the three reward words
            // after them get their own factories below.
            foreach (string word in Effects.Skip(2).Take(12)) Host.Prefabs["effect/general/" + word] = () => HitWord(word);
            // kill_reward is a KillReward with a sprite added after Make, not the clickable reward
            // that Reward builds.
            Host.Prefabs["effect/general/kill_reward"] = () => Make<KillReward>("kill_reward").gameObject.AddComponent<tk2dSprite>().gameObject;
            Host.Prefabs["effect/general/gold_reward"] = () => Reward<GoldReward>("gold_reward");
            Host.Prefabs["effect/general/diamond_reward"] = () => Reward<DiamondReward>("diamond_reward");
            Host.Prefabs["effect/camp/Effect_Camp"] = () => Make<tk2dSprite>("Effect_Camp").gameObject;
            Host.Prefabs["effect/monster/Effect_11014"] = () => Make<SkeletonAnimation>("Effect_11014").gameObject;
            Host.Prefabs["bullet/arrow"] = Arrow;
            Host.Prefabs["bullet/bl_11014"] = Bullet11014;
            Host.Prefabs["ui/dialog/Dialog_WinLose"] = DialogWinLose;
            RegisterUnits();
            RegisterHero();
        }

        /// <summary>A field of the target's class, public or not, as the inspector sees it; null where it has none.</summary>
        public static FieldInfo Field(object target, string name)
        {
            // Only instance fields are found: public ones from anywhere in the hierarchy,
            // non-public ones only when declared on the runtime type itself. A private field of a
            // base class therefore comes back null.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        static void Set(object target, string field, object value)
        {
            // A name the target lacks is skipped without error; a value of the wrong type still
            // makes SetValue throw.
            Field(target, field)?.SetValue(target, value);
        }

        static partial void BuildGame()
        {
            Make<SpawnPool>("PoolManager").poolName = "PoolManager";
            // m_Prefabs keeps the order of Effects, so index i holds the prefab for Effects[i],
            // all twenty entries included.
            Make<GameResources>("GameResources").m_Prefabs = Effects.Select(e => Resources.Load<GameObject>("effect/general/" + e)).ToArray();
            Make<GameSpawner>("GameSpawner");

            // the camera, its screen-edge anchors and the minimap frame it moves
            Camera cam = MainCamera();
            // The four screen anchors sit 4.8 to either side of the camera and 3.2 above or below
            // it; all are parented to the camera, so they move with it.
            CameraDragMove drag = cam.gameObject.AddComponent<CameraDragMove>();
            drag.Anchor_MiddleLeft = Make("Anchor_MiddleLeft", cam.transform, -4.8f, 0f).transform;
            drag.Anchor_MiddleRight = Make("Anchor_MiddleRight", cam.transform, 4.8f, 0f).transform;
            drag.Anchor_UpperLeft = Make("Anchor_UpperLeft", cam.transform, -4.8f, 3.2f).transform;
            drag.Anchor_LowerLeft = Make("Anchor_LowerLeft", cam.transform, -4.8f, -3.2f).transform;
            Transform minimap = Make("Minimap", cam.transform, 0f, 2.8f).transform;
            // The outer minimap anchors sit at ±1.5 and the inner pair at ±0.5 along the minimap's
            // x. The view frame starts at -0.5, on Anchor_MinLeft_Minimap.
            drag.Anchor_MiddleLeft_Minimap = Make("Anchor_MiddleLeft_Minimap", minimap, -1.5f).transform;
            drag.Anchor_MiddleRight_Minimap = Make("Anchor_MiddleRight_Minimap", minimap, 1.5f).transform;
            drag.Anchor_MinLeft_Minimap = Make("Anchor_MinLeft_Minimap", minimap, -0.5f).transform;
            drag.Anchor_MaxRight_Minimap = Make("Anchor_MaxRight_Minimap", minimap, 0.5f).transform;
            drag.m_CommViewMinimap = Make<tk2dSprite>("CommViewMinimap", minimap, -0.5f).transform;

            GameController game = Make<GameController>("GameController");
            // ShowBattle finds the controller by this tag.
            game.tag = "GameController";
            // GameController.Start reads scrTileObjects and scrMapController through this
            // reference for every spawn point, so it must be set before Start runs.
            game.scrCameraDragMove = drag;

            // the HUD
            UIController ui = Make<UIController>("UIController", cam.transform);
            // The HUD is parented to the camera, and the items below are placed relative to this
            // transform.
            ui.transform.localPosition = new Vector3(0f, 0f, 10f);
            ui.scrGameController = game;
            ui.scrCameraDragMove = drag;
            ui.m_Hero_Header = Make<tk2dSprite>("HeroHeader", ui.transform, -4.3f, 2.8f);
            ui.m_Txt_Hero_Level = Make<tk2dTextMesh>("HeroLevel", ui.transform, -4.0f, 2.6f);
            ui.m_Clip_House_Health = Make<tk2dClippedSprite>("HouseHealth", ui.transform, -3f, 2.9f);
            // The HP text is a child of the clipped bar and the wave text a child of the
            // scrollbar, so each moves with its bar.
            ui.m_Text_Hp = Make<tk2dTextMesh>("HouseHp", ui.m_Clip_House_Health.transform);
            ui.m_Text_Gold = Make<tk2dTextMesh>("Gold", ui.transform, 3.2f, 2.9f);
            ui.m_Text_Diamond = Make<tk2dTextMesh>("Diamond", ui.transform, 4.2f, 2.9f);
            ui.slider = Make<tk2dUIScrollbar>("WayBar", ui.transform, 0f, 2.3f);
            ui.m_Text_Way_Monster = Make<tk2dTextMesh>("WayMonster", ui.slider.transform);
            ui.UI_Upgrade_House = Make<HouseUpgrade>("UI_Upgrade_House", ui.transform, -3.6f, 0.6f).gameObject;
            // The upgrade panel is built hidden and appears only when something activates it.
            ui.UI_Upgrade_House.SetActive(false);

            // the castle: camp A's target, tapped to upgrade
            HouseController house = Make<HouseController>("House", null, -3.6f, -0.6f);
            house.m_Sprite = house.gameObject.AddComponent<tk2dSprite>();
            house.gameObject.AddComponent<BoxCollider>();
            // The Castle child carries the house's health and counts as a soldier by tag and
            // layer. Soldier_Tag is the same tag HpRecovery and Mist react to.
            house.m_CampA = Make<HouseHealth>("Castle", house.transform, 0.7f).gameObject;
            house.m_CampA.tag = "Soldier_Tag";
            house.m_CampA.layer = LayerMask.NameToLayer("Soldier_Layer");
            CircleCollider2D gate = house.m_CampA.AddComponent<CircleCollider2D>();   // small, so monsters stop within their search range of it
            // A circle of radius 0.1, lifted 0.15 above the Castle's origin.
            gate.radius = 0.1f;
            gate.offset = new Vector2(0f, 0.15f);
            BuildUnits(ui, house);

            BuildHeroHud(ui, drag);
        }

        // a map: 14.4 × 6.4 units from its upper-left corner, camp A on the left, camp B on the right
        static GameObject MapPrefab(string name)
        {
            MapController map = Make<MapController>(name);
            TiledMap tiled = map.gameObject.AddComponent<TiledMap>();
            // 45 × 32 px × 0.01 gives 14.4 units wide, and 20 × 32 × 0.01 gives 6.4 high, the size
            // stated above.
            tiled.NumTilesWide = 45;
            tiled.NumTilesHigh = 20;
            tiled.TileWidth = tiled.TileHeight = 32;
            tiled.ExportScale = 0.01f;
            TileObjects points = Make<TileObjects>("objects", map.transform);
            map.objects = points.gameObject;
            // The points lie below the upper-left origin, hence the negative y. The two camp A
            // points are at x 1.8 and the three camp B points at x 13, near the left and right
            // edges of the 14.4-wide map.
            points.campAPoint = new[] { Make("campA0", points.transform, 1.8f, -3.7f).transform, Make("campA1", points.transform, 1.8f, -4.5f).transform };
            points.campBPoint = new[] { Make("campB0", points.transform, 13f, -3.2f).transform, Make("campB1", points.transform, 13f, -3.9f).transform,
                Make("campB2", points.transform, 13f, -4.6f).transform };
            // GameController.Start spawns the boss at this point's world position.
            points.bossPoint = Make("bossPoint", points.transform, 12f, -3.9f).transform;
            Camera minimapCamera = Make<Camera>("MinimapCamera", map.transform);
            // An orthographic size of 4.8 is half the view height, so this camera shows 9.6 units
            // vertically.
            minimapCamera.orthographicSize = 4.8f;
            minimapCamera.gameObject.AddComponent<MinimapCamera>()._mapCtrl = map;
            return map.gameObject;
        }

        static void RegisterMonster(string id)
        {
            // The parameter is captured, so each registered path builds the monster with its own
            // id.
            Host.Prefabs["monster/" + id] = () => Monster(id);
        }

        // a monster by its id, with its icon on the minimap
        static GameObject Monster(string id)
        {
            GameObject go = Unit<EnemyEntity>(id, "Monster_Tag", "Monster_Layer").gameObject;
            // Each monster carries a minimap marker through MakeMapObject, using the monster icon.
            go.AddComponent<MakeMapObject>().redIcon = Resources.Load<GameObject>("ui/minimap/icon_monster");
            return go;
        }

        static GameObject Arrow()
        {
            Arrow arrow = Make<Arrow>("arrow");
            arrow.gameObject.layer = LayerMask.NameToLayer("BulletMonster_Layer");
            arrow.gameObject.AddComponent<tk2dSprite>();
            BoxCollider2D box = arrow.gameObject.AddComponent<BoxCollider2D>();
            // A thin 0.2 × 0.05 trigger: hits arrive as trigger overlaps, and physics never pushes
            // the arrow back.
            box.size = new Vector2(0.2f, 0.05f);
            box.isTrigger = true;
            return arrow.gameObject;
        }

        static GameObject Bullet11014()
        {
            bl_11014 bullet = Make<bl_11014>("bl_11014");
            bullet.gameObject.layer = LayerMask.NameToLayer("BulletMonster_Layer");
            bullet.m_Animation = bullet.gameObject.AddComponent<SkeletonAnimation>();
            // The trigger circle keeps its default size.
            bullet.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            return bullet.gameObject;
        }

        static GameObject Blood(string name)
        {
            BloodEffect blood = Make<BloodEffect>(name);
            blood.SkeletonAnim = blood.gameObject.AddComponent<SkeletonAnimation>();
            return blood.gameObject;
        }

        static GameObject HitWord(string word)
        {
            GameObject go = Make(word);
            // The sprite's name equals the effect word, for example "kapow".
            go.AddComponent<tk2dSprite>().SetSprite(word);
            go.AddComponent<HitTypeHandler>();
            return go;
        }

        // a dropped coin or gem: clicked to collect
        static GameObject Reward<T>(string name) where T : MonoBehaviour
        {
            T reward = Make<T>(name);
            tk2dUIItem button = reward.gameObject.AddComponent<tk2dUIItem>();
            // A click sends OnClickReward to the reward object itself, so T must handle that
            // message.
            button.sendMessageTarget = reward.gameObject;
            button.SendMessageOnClickMethodName = "OnClickReward";
            // These fields are filled by reflection, so they may be non-public; a T without a
            // field of that name gets no reference.
            Set(reward, "sprite", Make<tk2dSprite>("icon", reward.transform));
            Set(reward, "shadow", Make<tk2dSprite>("shadow", reward.transform));
            tk2dTextMesh value = Make<tk2dTextMesh>("value", reward.transform, 0f, 0.3f);
            // The value label starts hidden.
            value.gameObject.SetActive(false);
            Set(reward, "txtValue", value);
            return reward.gameObject;
        }

        static GameObject DialogWinLose()
        {
            Dialog_WinLose dialog = Make<Dialog_WinLose>("Dialog_WinLose");
            dialog.skeletonAnimation = dialog.gameObject.AddComponent<SkeletonAnimation>();
            dialog.skeletonAnimation.AnimationName = "animation";   // the result's show: Continue and Restart take a tap once it ends
            dialog.soundVictory = Resources.Load<AudioClip>("sound/victory");
            dialog.soundLose = Resources.Load<AudioClip>("sound/lose");
            // Continue sits on the right and Restart on the left, both 1.2 below the dialog's
            // origin, and each sends its click to the dialog.
            Button("BtnContinue", dialog.transform, dialog.gameObject, "OnClickContinue", 0.8f, -1.2f);
            Button("BtnRestart", dialog.transform, dialog.gameObject, "OnClickRestart", -0.8f, -1.2f);
            return dialog.gameObject;
        }
    }

    public static partial class Session
    {
        /// <summary>In battle: gold, house HP, the result if any, and each unit of both camps.</summary>
        static partial void ShowBattle(StringBuilder sb)
        {
            GameObject controller = GameObject.FindGameObjectWithTag("GameController");
            // The controller is found by tag first; ShowBattle then returns early in any other
            // scene or when no controller exists.
            if (Host.SceneName != "game" || controller == null) return;
            UIController ui = UIController.Instance;
            sb.AppendLine();
            sb.Append("gold: " + ui.Gold + "  house HP: " + ui.CurrentHouseHp + "/" + ui.Hp);
            // Writes one result line for each Dialog_WinLose present, read from the skin name of
            // its animation. With no skin, Skin?.Name is null and the line ends empty.
            foreach (Dialog_WinLose result in Host.Objects.Select(go => go.GetComponent<Dialog_WinLose>()).Where(d => d != null))
                sb.Append("\nresult: " + result.skeletonAnimation.skeleton.Skin?.Name);
            ShowGreyed(sb);
            ShowMinimap(sb);
            GameController game = controller.GetComponent<GameController>();
            // Ally lines come from listCampA and enemy lines from listCampB.
            foreach (var (side, list) in new[] { ("ally", game.listCampA), ("enemy", game.listCampB) })
            {
                // Destroyed units still in a list compare equal to null under Unity's rules, so
                // they are skipped.
                foreach (GameObject unit in list.Where(u => u != null))
                {
                    IHealth health = unit.GetComponent<IHealth>();
                    sb.Append("\nunit " + unit.name + " (" + side + ") HP ");
                    // The castle reports the HUD's house HP and nothing more.
                    if (health is HouseHealth) { sb.Append(ui.CurrentHouseHp + "/" + ui.Hp); continue; }
                    // Other units are read by field name: currentHp is converted to int and hp is
                    // printed as stored. Each unit's health component must declare these fields.
                    sb.Append(Convert.ToInt32(Scenes.Field(health, "currentHp").GetValue(health)) + "/" + Scenes.Field(health, "hp").GetValue(health));
                    // The animation is read from skeletonAnimation, or from m_Animation when the
                    // first is absent; the death flag is read from dead or isDie the same way.
                    SkeletonAnimation skeleton = (SkeletonAnimation)(Scenes.Field(health, "skeletonAnimation") ?? Scenes.Field(health, "m_Animation")).GetValue(health);
                    bool dead = (bool)(Scenes.Field(health, "dead") ?? Scenes.Field(health, "isDie")).GetValue(health);
                    // A live unit shows its currentState and Spine state, a dead one only "dead".
                    // The position is cast to Vector2, which drops z.
                    sb.Append(" " + (dead ? "dead" : Scenes.Field(health, "currentState").GetValue(health) + " [" + skeleton.state + "]") + " at " + (Vector2)unit.transform.position);
                    ShowEffects(sb, unit);
                }
            }
        }
    }
}
