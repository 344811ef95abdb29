/*
 * Builds in code the hero objects that scene "game" uses. RegisterHero maps resource paths to
 * builders in Host.Prefabs. Each builder assembles a unit, bullet or effect from a named object
 * plus Spine animation, colliders and the paths of further prefabs it spawns, and HeroEffects
 * supplies both the hero keys and the five effect fields filled on each PlayerEntity. BuildHeroHud
 * wires the HUD into UIController, CameraDragMove and GameController, loading effect prefabs by
 * the same paths RegisterHero registers. Session's ShowEffects and ShowMinimap write the resulting
 * state as text into a StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    // Scene "game"'s hero, skills, bag, support skills, pause, tutorial and minimap, and the prefabs they load.
    public static partial class Scenes
    {
        /// <summary>Each hero's bullet and skill effects 1 to 4, as its PlayerEntity's inspector holds them.</summary>
        static readonly Dictionary<string, string[]> HeroEffects = new Dictionary<string, string[]>
        {
            { "90001", new[] { null, "effect/hero/AttackSkill1", "effect/hero/AttackSkill2_90001", "effect/hero/AttackSkill3_90001", "effect/hero/AttackSkill2_90001" } },
            { "90002", new[] { "bullet/bullet_90002", "bullet/skill1_bullet_90002", "effect/hero/AttackSkill2_90002", "effect/hero/AttackSkill3_90002", "effect/hero/phantom_90002" } },
            { "90003", new[] { null, "effect/hero/S1_90003", null, null, null } },
            { "90005", new[] { "bullet/bullet_90005", "effect/hero/S1_90005", "effect/hero/S2_90005", "effect/hero/S3_90005", "effect/hero/S4_90005" } },
            { "90007", new[] { null, "effect/hero/S1_90007_fire", "effect/hero/S1_90007_ice", "effect/hero/S3_90007", null } },
        };

        static readonly string[] ItemEffects = { "Thunder", "Wrath", "Freeze", "Speed", "Poison" };

        /// <summary>
        /// Each entry stores a builder to run later, not a built object, so each call of a builder
        /// makes a new GameObject; the keys are the same path strings that HeroEffects and the
        /// Resources.Load calls below use.
        /// </summary>
        static void RegisterHero()
        {
            // A foreach variable is fresh on every pass in C# 5 and later, so each lambda keeps
            // its own id rather than the last key; the same holds for the loops over hero, kind
            // and name below.
            foreach (string id in HeroEffects.Keys) Host.Prefabs["hero/" + id] = () => Hero(id);
            Host.Prefabs["effect/hero/AttackSkill1"] = () => Effect<AttackSkill1>("AttackSkill1", "attack").gameObject;
            foreach (int hero in new[] { 90001, 90002 })
            {
                // Heroes 90001 and 90002 share the AttackSkill2 and AttackSkill3 builders, told
                // apart only by m_TypeOfHero; per HeroEffects, 90001 also uses AttackSkill2_90001
                // for its skill 4.
                Host.Prefabs["effect/hero/AttackSkill2_" + hero] = () => AttackSkill2(hero);
                Host.Prefabs["effect/hero/AttackSkill3_" + hero] = () => { AttackSkill3 s = Effect<AttackSkill3>("AttackSkill3", "attack"); s.m_TypeOfHero = hero; return s.gameObject; };
            }
            Host.Prefabs["effect/hero/phantom_90002"] = () => Make<SkeletonAnimation>("phantom_90002").gameObject;
            Host.Prefabs["bullet/bullet_90002"] = () => Bullet<bullet_90002>("bullet_90002").gameObject;
            Host.Prefabs["bullet/skill1_bullet_90002"] = () => Bullet<skill1_bullet_90002>("skill1_bullet_90002").gameObject;
            // Named methods such as Bullet90005 already return a GameObject, so they are stored as
            // method groups without a lambda.
            Host.Prefabs["bullet/bullet_90005"] = Bullet90005;
            // Skill areas are circle triggers whose radius varies per skill: 0.5 here and for
            // S2_90005, 0.3 for S1_90005 and S3_90005, 0.8 for both S1_90007 variants.
            Host.Prefabs["effect/hero/S1_90003"] = () => Trigger(Effect<S1_90003>("S1_90003", "animation"), 0.5f).gameObject;
            Host.Prefabs["effect/hero/S1_90005"] = () => Trigger(Effect<S1_90005>("S1_90005", "animation"), 0.3f).gameObject;
            Host.Prefabs["effect/hero/S2_90005"] = () => Trigger(Effect<S2_90005>("S2_90005", "animation"), 0.5f).gameObject;
            Host.Prefabs["effect/hero/S3_90005"] = () => Trigger(Make<S3_90005>("S3_90005"), 0.3f).gameObject;
            Host.Prefabs["effect/hero/S4_90005"] = S490005;
            // Registered beside the hero effects because S490005 loads this path into its meteor's
            // NpcFire field.
            Host.Prefabs["npc/IC_61016"] = NpcFire;
            foreach (string kind in new[] { "fire", "ice" })
                Host.Prefabs["effect/hero/S1_90007_" + kind] = () => Trigger(Effect<S1_90007>("S1_90007_" + kind, "animation"), 0.8f).gameObject;
            // Unlike Effect, this adds the SkeletonAnimation without setting an AnimationName.
            Host.Prefabs["effect/hero/S3_90007"] = () => Make<S3_90007>("S3_90007").gameObject.AddComponent<SkeletonAnimation>().gameObject;
            foreach (string name in new[] { "Effect_Freeze", "Effect_Poison", "Effect_Stun" })
                Host.Prefabs["effect/general/" + name] = () => Animated(Make(name), "animation").gameObject;

            // bag items and support skills that CameraDragMove puts on the map, and what they leave on units
            Host.Prefabs["effect/item/Thunder"] = () => ItemEffect<Thunder>("Thunder", 1f);
            // Radius 1 for each of the five bag items; the support skills differ, with 0.5 for
            // Meteorite and 1.5 for HpRecovery and Mist.
            Host.Prefabs["effect/item/Wrath"] = () => ItemEffect<Wrath>("Wrath", 1f);
            Host.Prefabs["effect/item/Freeze"] = () => ItemEffect<Freeze>("Freeze", 1f);
            Host.Prefabs["effect/item/Speed"] = () => ItemEffect<Speed>("Speed", 1f);
            Host.Prefabs["effect/item/Poison"] = () => ItemEffect<Poison>("Poison", 1f);
            Host.Prefabs["effect/support/Meteorite"] = () => ItemEffect<Meteorite>("Meteorite", 0.5f);
            Host.Prefabs["effect/support/HpRecovery"] = () => ItemEffect<HpRecovery>("HpRecovery", 1.5f);
            Host.Prefabs["effect/support/Mist"] = () => ItemEffect<Mist>("Mist", 1.5f);
            // Tower and the two prop entries get no trigger circle; wrathup and speedup are bare
            // named objects.
            Host.Prefabs["effect/support/Tower"] = Tower;
            Host.Prefabs["effect/prop/wrathup"] = () => Make("wrathup");
            Host.Prefabs["effect/prop/speedup"] = () => Make("speedup");
            Host.Prefabs["effect/support/text_hp_recovery"] = TextHpRecovery;

            // Animated's SkeletonAnimation is both added to the object and stored in skeAnimation,
            // so the field and the component are the same instance.
            foreach (string name in new[] { "Navigation_Correct", "Navigation_Error", "Navigation_Anim" })
                Host.Prefabs["ui/navigation/" + name] = () => { Navigation n = Make<Navigation>(name); n.skeAnimation = Animated(n.gameObject, "animation"); return n.gameObject; };
            // The sprite chosen is the one whose name equals the object's name.
            foreach (string name in new[] { "icon_hero", "icon_monster" })
                Host.Prefabs["ui/minimap/" + name] = () => { tk2dSprite icon = Make<tk2dSprite>(name); icon.SetSprite(name); return icon.gameObject; };
        }

        // a hero by its id, with its effects and its icon on the minimap;
        // inactive, so that GameController.SpawnPlayer names it by its id before it wakes
        static GameObject Hero(string id)
        {
            // Unit gets the tag, the layer and the names of the animation and health-clip fields.
            // HeroEffects[id] throws KeyNotFoundException for an id that is not a key, and
            // RegisterHero only passes keys.
            PlayerEntity hero = Unit<PlayerEntity>(id, "Soldier_Tag", "Soldier_Layer", "m_Animation", "m_ClipHealth");
            GameObject go = hero.gameObject;
            // Because the object is inactive before AddComponent, MakeMapObject's Awake and
            // OnEnable wait until the hero is activated, by which time redIcon is already set.
            go.SetActive(false);
            go.AddComponent<MakeMapObject>().redIcon = Resources.Load<GameObject>("ui/minimap/icon_hero");
            // Index i of fields pairs with index i of the HeroEffects row, so every row needs five
            // entries; a null entry leaves that field unset. For 90003, only m_EffectSkill1 gets a
            // value.
            string[] fields = { "m_Bullet", "m_EffectSkill1", "m_EffectSkill2", "m_EffectSkill3", "m_EffectSkill4" };
            for (int i = 0; i < fields.Length; i++)
                if (HeroEffects[id][i] != null) Set(hero, fields[i], Resources.Load<GameObject>(HeroEffects[id][i]));
            if (id == "90003")
            {
                // the Barbarian's skills 2 and 3 hurt the monsters that its blade area touches
                PlayerTrigger blade = Make<PlayerTrigger>("PlayerTrigger", go.transform);
                blade.scrPlayerEntity = hero;
                // The circle has radius 0.5 and its centre is moved 0.15 above the child's pivot.
                Trigger(blade, 0.5f).offset = new Vector2(0f, 0.15f);
            }
            return go;
        }

        /// <summary>
        /// The animation name is "attack" for the AttackSkill effects and "animation" for the
        /// others.
        /// </summary>
        static T Effect<T>(string name, string animation) where T : Component
        {
            T effect = Make<T>(name);
            Animated(effect.gameObject, animation);
            return effect;
        }

        // a SkeletonAnimation that starts the given animation, as the prefab's inspector sets it
        static SkeletonAnimation Animated(GameObject go, string animation)
        {
            SkeletonAnimation skeleton = go.AddComponent<SkeletonAnimation>();
            skeleton.AnimationName = animation;
            return skeleton;
        }

        /// <summary>
        /// isTrigger makes the circle report overlaps without pushing bodies apart. The collider is
        /// returned so that callers such as Hero can also set its offset.
        /// </summary>
        static CircleCollider2D Trigger(Component effect, float radius)
        {
            CircleCollider2D area = effect.gameObject.AddComponent<CircleCollider2D>();
            area.radius = radius;
            area.isTrigger = true;
            return area;
        }

        /// <summary>
        /// Unlike Effect, this sets no AnimationName, and it adds a MeshRenderer explicitly.
        /// </summary>
        static GameObject AttackSkill2(int hero)
        {
            AttackSkill2 aura = Make<AttackSkill2>("AttackSkill2_" + hero);
            aura.m_TypeOfHero = hero;
            aura.gameObject.AddComponent<SkeletonAnimation>();
            aura.gameObject.AddComponent<MeshRenderer>();
            return aura.gameObject;
        }

        /// <summary>
        /// Every hero bullet goes on BulletSoldier_Layer with a 0.2 by 0.05 trigger box, a thin
        /// horizontal strip.
        /// </summary>
        static T Bullet<T>(string name) where T : Component
        {
            T bullet = Make<T>(name);
            bullet.gameObject.layer = LayerMask.NameToLayer("BulletSoldier_Layer");
            BoxCollider2D box = bullet.gameObject.AddComponent<BoxCollider2D>();
            box.size = new Vector2(0.2f, 0.05f);
            box.isTrigger = true;
            return bullet;
        }

        static GameObject Bullet90005()
        {
            bullet_90005 bullet = Bullet<bullet_90005>("bullet_90005");
            bullet.gameObject.AddComponent<SkeletonAnimation>();
            // GetComponent finds the BoxCollider2D that Bullet just added. Disabling it keeps the
            // box on the object but stops it reporting overlaps.
            bullet.GetComponent<BoxCollider2D>().enabled = false;
            return bullet.gameObject;
        }

        // Lina's meteor, which leaves a fire NPC where it falls
        static GameObject S490005()
        {
            // NpcFire receives a prefab loaded by path, not a built instance; the path is the key
            // under which RegisterHero stores the NpcFire builder.
            S4_90005 meteor = Make<S4_90005>("S4_90005");
            meteor.gameObject.AddComponent<SkeletonAnimation>();
            meteor.NpcFire = Resources.Load<GameObject>("npc/IC_61016");
            return meteor.gameObject;
        }

        static GameObject NpcFire()
        {
            IC_61016 npc = Make<IC_61016>("IC_61016");
            // The SkeletonAnimation added here is the same instance stored in m_Animation.
            npc.m_Animation = npc.gameObject.AddComponent<SkeletonAnimation>();
            npc.gameObject.AddComponent<PolyNavAgent>();
            return npc.gameObject;
        }

        /// <summary>
        /// Set is given the field name m_skeletonAnimation with the new SkeletonAnimation for every
        /// T. The trigger radius comes from the caller, e.g. 0.5 for Meteorite.
        /// </summary>
        static GameObject ItemEffect<T>(string name, float radius) where T : MonoBehaviour
        {
            T effect = Make<T>(name);
            Set(effect, "m_skeletonAnimation", effect.gameObject.AddComponent<SkeletonAnimation>());
            Trigger(effect, radius);
            return effect.gameObject;
        }

        // the Arrow Tower (support skill 3)
        static GameObject Tower()
        {
            IC_91002 tower = Make<IC_91002>("Tower");
            tower.m_Animation = tower.gameObject.AddComponent<SkeletonAnimation>();
            // The tower fires the same bullet path as hero 90002's basic attack.
            tower.m_Bullet = Resources.Load<GameObject>("bullet/bullet_90002");
            return tower.gameObject;
        }

        static GameObject TextHpRecovery()
        {
            TextHpRecovery text = Make<TextHpRecovery>("text_hp_recovery");
            // The value text is a child named "value", stored in txtValue by field name.
            Set(text, "txtValue", Text("value", text.transform));
            return text.gameObject;
        }

        /// <summary>Scene "game"'s HUD for the hero, its skills, the bag, support skills, pause, tutorial and minimap.</summary>
        static void BuildHeroHud(UIController ui, CameraDragMove drag)
        {
            Transform hud = ui.transform;
            // The health bar sits at (-3.6, 2.6) in the HUD. RespawnMask is its child, so it
            // follows the bar, and it starts switched off.
            ui.m_Clip_Player_Health = Make<tk2dClippedSprite>("HeroHealth", hud, -3.6f, 2.6f);
            Make<tk2dClippedSprite>("RespawnMask", ui.m_Clip_Player_Health.transform).gameObject.SetActive(false);
            ui.Navigation_Correct = Resources.Load<GameObject>("ui/navigation/Navigation_Correct");
            ui.Navigation_Error = Resources.Load<GameObject>("ui/navigation/Navigation_Error");
            ui.Navigation_Anim = Resources.Load<GameObject>("ui/navigation/Navigation_Anim");

            // the hero's four skills and the support skills, which UIController lines up leftwards from the screen's lower right
            Transform bar = Make("SkillBar", hud, 3.6f, -3f).transform;
            // Index i holds the icon for skill i + 1: SkillIcon0 has m_TypeOfSkill 1 and button
            // BtnSkill1, up to SkillIcon3 with 4 and BtnSkill4.
            ui.SkillIcons = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                UIIconSkill icon = Make<UIIconSkill>("SkillIcon" + i, bar, false);
                icon.m_TypeOfSkill = i + 1;
                icon.m_Border = Button("BtnSkill" + (i + 1), icon.transform, icon.gameObject, "OnClickIcon").GetComponent<tk2dSprite>();
                icon.m_Icon = Make<tk2dSprite>("Icon", icon.transform);
                icon.m_Icheck = Make("Icheck", icon.transform);
                icon.m_Mask = Make<Image>("Mask", icon.transform, false);
                icon.m_Text_Cooldown = Text("SkillCooldown" + (i + 1), icon.transform);
                ui.SkillIcons[i] = icon.gameObject;
            }

            // the two selected of the four support skills
            ui.SupportIcons = new GameObject[4];
            // All four support icons are built, indexed 0 to 3 with border sprites icon_skill1 to
            // icon_skill4; each cooldown text starts hidden.
            for (int i = 0; i < 4; i++)
            {
                UIIconSupport icon = Make<UIIconSupport>("SupportIcon" + i, bar, false);
                icon.m_Index = i;
                icon.m_Border = Button("BtnSupport" + i, icon.transform, icon.gameObject, "OnClickUIIconSupport").GetComponent<tk2dSprite>();
                icon.m_Border.SetSprite("icon_skill" + (i + 1));
                icon.m_Mask = Make<Image>("Mask", icon.transform, false);
                icon.m_Text_Cooldown = Text("SupportCooldown" + i, icon.transform);
                icon.m_Text_Cooldown.gameObject.SetActive(false);
                ui.SupportIcons[i] = icon.gameObject;
            }

            // the bag: its six items open above it
            UIIconBag bag = Make<UIIconBag>("Bag", hud, 4.3f, -2.8f);
            // The bag button sends OnClickBag to the UIIconBag itself.
            Button("BtnBag", bag.transform, bag.gameObject, "OnClickBag");
            bag.m_IconHead = Make<tk2dSprite>("BagHead", bag.transform).gameObject;
            bag.m_Line = Make<tk2dSprite>("BagLine", bag.transform).gameObject;
            bag.ListItems = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                // Items stack upward from the bag 0.8 apart, so item 0 is at 0.8 and item 5 at
                // 4.8. Only item 0 sends OnClickItemBagGold. The target passed is null because the
                // next lines point the button at its own UIIconBagItem.
                tk2dUIItem button = Button("BtnItem" + i, bag.transform, null, i == 0 ? "OnClickItemBagGold" : "OnClickUIIconBagItem", 0f, 0.8f * (i + 1));
                UIIconBagItem item = button.gameObject.AddComponent<UIIconBagItem>();
                button.sendMessageTarget = item.gameObject;
                item.m_Index = i;
                item.m_Sprite = button.GetComponent<tk2dSprite>();
                item.m_Text_Quantity = Text("ItemQuantity" + i, item.transform);
                tk2dTextMesh cost = Text("ItemCost" + i, item.transform);
                // GameStatic.m_ItemBagPrefs needs at least six entries, one per slot, or this
                // index throws. The price is written into the text once, when the HUD is built.
                cost.text = GameStatic.m_ItemBagPrefs[i].Cost.ToString();
                item.m_Cost = cost.gameObject;
                button.gameObject.SetActive(false);
                bag.ListItems[i] = item.gameObject;
            }
            // Each drag field gets the prefab by the path RegisterHero registers for it: the five
            // bag items, then the Meteorite, HpRecovery, Mist and Tower support skills.
            drag.m_Thunder = Resources.Load<GameObject>("effect/item/Thunder");
            drag.m_Wrath = Resources.Load<GameObject>("effect/item/Wrath");
            drag.m_Freeze = Resources.Load<GameObject>("effect/item/Freeze");
            drag.m_Speed = Resources.Load<GameObject>("effect/item/Speed");
            drag.m_Poison = Resources.Load<GameObject>("effect/item/Poison");
            drag.m_Meteorite = Resources.Load<GameObject>("effect/support/Meteorite");
            drag.m_HpRecovery = Resources.Load<GameObject>("effect/support/HpRecovery");
            drag.m_Mist = Resources.Load<GameObject>("effect/support/Mist");
            drag.m_Tower = Resources.Load<GameObject>("effect/support/Tower");

            // pause
            Button("BtnPause", hud, ui.gameObject, "OnClickPause", 4.4f, 2.2f);
            Dialog_Pause pause = Make<Dialog_Pause>("Dialog_Pause", hud, false);
            pause.m_Dialog = Make<tk2dSprite>("PauseBoard", pause.transform).gameObject;
            string[] buttons = { "BtnPauseResume", "OnClickResume", "BtnPauseMusic", "OnClickMusic", "BtnPauseSound", "OnClickSound",
                "BtnPauseBack", "OnClickBack", "BtnPauseRestart", "OnClickRestart" };
            // The array holds name and message pairs. i takes the values 0, 2, 4, 6 and 8, which
            // place Resume, Music, Sound, Back and Restart at heights 1, 0.5, 0, -0.5 and -1 on
            // the board.
            for (int i = 0; i < buttons.Length; i += 2) Button(buttons[i], pause.m_Dialog.transform, pause.gameObject, buttons[i + 1], 0f, 1f - i * 0.25f);
            pause.x_Music = Make<tk2dSprite>("XMusic", pause.m_Dialog.transform).gameObject;
            pause.x_Sound = Make<tk2dSprite>("XSound", pause.m_Dialog.transform).gameObject;
            ui.m_DialogPause = pause.gameObject;

            // the tutorial, which GameController opens on the first stage
            Dialog_Tutorial tutorial = Make<Dialog_Tutorial>("Dialog_Tutorial", hud, false);
            tutorial.m_Mask = Make<tk2dSlicedSprite>("TutorialMask", tutorial.transform).gameObject;
            tutorial.m_Dialog = Make<tk2dSprite>("TutorialBoard", tutorial.transform).gameObject;
            tutorial.m_TxtTutorial = Text("TxtTutorial", tutorial.m_Dialog.transform);
            tutorial.m_TxtTutorial_Shadow = Text("TxtTutorialShadow", tutorial.m_Dialog.transform);
            tutorial.m_TxtTower = Text("TxtTower", tutorial.m_Dialog.transform);
            tutorial.m_TxtBoss = Text("TxtBoss", tutorial.m_Dialog.transform);
            tutorial.m_TxtSoldier = Text("TxtSoldier", tutorial.m_Dialog.transform);
            Button("BtnTutorialClose", tutorial.m_Dialog.transform, tutorial.gameObject, "OnClickClose", 2f, 1.5f);
            // The tutorial goes to GameController, reached through the controller that
            // UIController references, rather than to UIController itself.
            ui.scrGameController.m_DialogTutorial = tutorial.gameObject;

            // the minimap: its corners, where MinimapController draws the units' icons
            Transform minimap = drag.m_CommViewMinimap.parent;
            // Everything here hangs under the parent of the minimap's view frame, so
            // drag.m_CommViewMinimap must already be set. The corners span x from -1.5 to 1.5 and
            // y from -0.3 to 0.3, a 3 by 0.6 rectangle.
            MinimapController map = Make<MinimapController>("MinimapIcons", minimap);
            Set(map, "topLeftCorner", Make("TopLeft", minimap, -1.5f, 0.3f).transform);
            Set(map, "topRightCorner", Make("TopRight", minimap, 1.5f, 0.3f).transform);
            Set(map, "bottomLeftCorner", Make("BottomLeft", minimap, -1.5f, -0.3f).transform);
            Set(map, "bottomRightCorner", Make("BottomRight", minimap, 1.5f, -0.3f).transform);
        }
    }

    public static partial class Session
    {
        /// <summary>The effects that items and skills have put on a unit (wrathup, speedup, Effect_Freeze...).</summary>
        static void ShowEffects(StringBuilder sb, GameObject unit)
        {
            // Only direct, active children whose name ends in "(Clone)", the suffix Unity gives
            // instantiated copies, are counted. With an active "wrathup(Clone)" and an inactive
            // "speedup(Clone)", the line gets " with wrathup".
            string[] effects = Enumerable.Range(0, unit.transform.childCount).Select(i => unit.transform.GetChild(i).gameObject)
                .Where(c => c.activeSelf && c.name.EndsWith("(Clone)")).Select(c => c.name.Replace("(Clone)", "")).ToArray();
            // Nothing is appended when no child qualifies.
            if (effects.Length > 0) sb.Append(" with " + string.Join(", ", effects));
        }

        /// <summary>In battle: where the minimap's view frame stands, and each unit's icon, in the minimap's coordinates.</summary>
        static void ShowMinimap(StringBuilder sb)
        {
            // Camera.main must carry a CameraDragMove; otherwise drag is null and the next line
            // throws.
            CameraDragMove drag = Camera.main.GetComponent<CameraDragMove>();
            // Only the view frame's x is written, to two decimals with the invariant culture, so
            // the separator is a dot whatever the device locale.
            sb.Append("\nminimap: view at " + drag.m_CommViewMinimap.localPosition.x.ToString("0.00", CultureInfo.InvariantCulture) + ", icons:");
            // Each icon is written with "(Clone)" removed and its local position cast to Vector2,
            // which drops z.
            foreach (MapObject o in MinimapController.mapObjects)
                sb.Append(" " + o.icon.name.Replace("(Clone)", "") + " " + (Vector2)o.icon.transform.localPosition);
        }
    }
}
