/*
 * Builds the battle's castle-upgrade controls, the castle's tap target and the row of summon
 * icons. It also registers factories for summons, allied soldiers, bosses, bullets and summon
 * effects. RegisterUnits only records factories in Host.Prefabs keyed by resource path, so nothing
 * is built until a factory is called. BuildUnits wires new objects into an existing UIController
 * and HouseController. Unit is the shared builder: it adds the entity class, animation,
 * navigation, collider, centre and health bar, then finds an Attack_ class named after the id and
 * links it back to the entity by reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Spine.Unity;
using UnityEngine;

namespace Play
{
    // Scene "game"'s castle upgrades and summon icons, and the prefabs of summons, allied soldiers and bosses.
    public static partial class Scenes
    {
        /// <summary>The summon icons' ids, HumanIcons then OrcIcons; each one's index in GameStatic.m_SummonPrefs.</summary>
        static readonly string[] SummonIcons = { "61001", "61002", "61003", "61004", "61005", "62001", "62002", "62003", "62004", "62005" };

        static void RegisterUnits()
        {
            // Each foreach iteration gets its own id, so each lambda builds the summon for its own
            // id. The extra 62005_1 gets a prefab but no icon.
            foreach (string id in SummonIcons.Append("62005_1")) Host.Prefabs["summon/" + id] = () => Summon(id);
            // A for loop shares one id variable across iterations, so the lambda is created inside
            // RegisterSoldier and keeps that method's string parameter. Capturing id here would
            // leave every factory in this loop with the value after the loop, 51009.
            for (int id = 51001; id <= 51008; id++) RegisterSoldier(id.ToString());
            for (int id = 52001; id <= 52008; id++) RegisterSoldier(id.ToString());
            // The boss keys come from DataBoss.bossDictionary, so a boss added there gets a prefab
            // with no change here.
            foreach (string id in DataBoss.bossDictionary.Keys) Host.Prefabs["boss/" + id] = () => Boss(id);
            Host.Prefabs["bullet/pilot"] = () => RoundBullet<Pilot>("pilot").gameObject;
            // Circle also needs its own SkeletonAnimation, stored in m_Animation.
            Host.Prefabs["bullet/circle"] = () => { Circle c = RoundBullet<Circle>("circle"); c.m_Animation = c.gameObject.AddComponent<SkeletonAnimation>(); return c.gameObject; };
            // Only these five ids get an effect prefab. Summon checks for these same keys before
            // attaching one.
            foreach (string id in new[] { "61001", "61002", "61004", "61005", "62002" })
                Host.Prefabs["effect/summon/Effect_" + id] = () => Make<SkeletonAnimation>("Effect_" + id).gameObject;
        }

        static void RegisterSoldier(string id)
        {
            Host.Prefabs["soldier/" + id] = () => Unit<SoldierEntity>(id, "Soldier_Tag", "Soldier_Layer").gameObject;
        }

        /// <summary>The castle's upgrade bubble and its buttons, the castle's tap and marker, and the summon icons.</summary>
        static void BuildUnits(UIController ui, HouseController house)
        {
            // This requires UI_Upgrade_House to already carry a HouseUpgrade.
            HouseUpgrade upgrade = ui.UI_Upgrade_House.GetComponent<HouseUpgrade>();
            upgrade.scrUIController = ui;
            upgrade.soundTowerUpgrade = Resources.Load<AudioClip>("sound/tower_upgrade");
            // The human button sits at x -0.5, the orc button at 0.5 and the general button at the
            // centre. Each sends its click to the HouseUpgrade object.
            tk2dUIItem human = Button("BtnUpgradeHuman", upgrade.transform, upgrade.gameObject, "OnClickUpgradeWithHuman", -0.5f);
            tk2dUIItem orc = Button("BtnUpgradeOrc", upgrade.transform, upgrade.gameObject, "OnClickUpgradeOrc", 0.5f);
            tk2dUIItem general = Button("BtnUpgradeGeneral", upgrade.transform, upgrade.gameObject, "OnClickUpgradeGeneral");
            upgrade.m_BtnHuman = human.gameObject;
            upgrade.m_BtnOrc = orc.gameObject;
            upgrade.m_BtnGeneral = general.gameObject;
            // The sprite that Button added to each item is handed over as that button's icon.
            upgrade.m_Icon_Human = human.GetComponent<tk2dSprite>();
            upgrade.m_Icon_Orc = orc.GetComponent<tk2dSprite>();
            upgrade.m_Icon_General = general.GetComponent<tk2dSprite>();
            upgrade.m_Txt_Cost = Text("UpgradeCost", general.transform, 0f, -0.3f);

            // Taps on the castle go to OnClickHouse on the house itself. No BoxCollider is added
            // here, and Session.Buttons also counts an item with no BoxCollider as tappable.
            tk2dUIItem castle = house.gameObject.AddComponent<tk2dUIItem>();
            castle.sendMessageTarget = house.gameObject;
            castle.SendMessageOnClickMethodName = "OnClickHouse";
            UIIconHouse marker = Make<UIIconHouse>("UIIconHouse", ui.transform, -4.4f, 0f);
            marker.m_HouseSrite = Button("BtnHouseMarker", marker.transform, marker.gameObject, "OnClickUIIconHouse").gameObject;
            // The marker's button starts hidden.
            marker.m_HouseSrite.SetActive(false);

            // i is the id's position in SummonIcons, so ids 61001 to 61005 become HumanIcons and
            // 62001 to 62005 become OrcIcons.
            GameObject[] icons = SummonIcons.Select((id, i) => SummonIcon(ui.transform, id, i)).ToArray();
            ui.HumanIcons = icons.Take(5).ToArray();
            ui.OrcIcons = icons.Skip(5).ToArray();
        }

        // an icon of the bottom row, shown once the castle's level unlocks it; clicked to summon
        static GameObject SummonIcon(Transform parent, string id, int index)
        {
            // The column is index % 5. Index 2 sits at -3.6 + 2 * 0.9 = -1.8, and so does index 7,
            // so the human and orc rows share the same slots.
            tk2dUIItem button = Button("Summon" + id, parent, null, "OnClickIcon", -3.6f + (index % 5) * 0.9f, -2.7f);
            UIIconSummon icon = button.gameObject.AddComponent<UIIconSummon>();
            // The target is set only now, because the UIIconSummon did not exist when Button
            // created the item.
            button.sendMessageTarget = icon.gameObject;
            icon.index = index;
            icon.m_Text_Cost = Text("Cost" + id, icon.transform, 0f, -0.3f);
            icon.m_Mask = Make<tk2dSprite>("Mask" + id, icon.transform).gameObject;
            // The cooldown clip is built inactive.
            icon.m_Clip = Make<tk2dClippedSprite>("Cooldown" + id, icon.transform, false);
            icon.gameObject.SetActive(false);
            return icon.gameObject;
        }

        // a summon, kept inactive until GameController has named it by its id
        static GameObject Summon(string id)
        {
            SummonEntity summon = Unit<SummonEntity>(id, "Soldier_Tag", "Soldier_Layer");
            GameObject go = summon.gameObject;
            // 61003 fires bullet/pilot, 62004 fires bullet/circle, and every other summon fires
            // bullet/arrow.
            summon.bullet = Resources.Load<GameObject>(id == "61003" ? "bullet/pilot" : id == "62004" ? "bullet/circle" : "bullet/arrow");
            // A summon whose effect factory was not registered above keeps effect at its default.
            if (Host.Prefabs.ContainsKey("effect/summon/Effect_" + id)) summon.effect = Resources.Load<GameObject>("effect/summon/Effect_" + id);
            go.SetActive(false);
            return go;
        }

        // a boss, with its hitbox: BossAttack<id> where the game has one, else BossAttack
        static GameObject Boss(string id)
        {
            GameObject go = Unit<BossEntity>(id, "Monster_Tag", "Monster_Layer").gameObject;
            // This widens the boss body from the 0.15 radius that Unit gives every unit to 0.25.
            go.GetComponent<CircleCollider2D>().radius = 0.25f;
            GameObject hitbox = Make("hitbox", go.transform, 0f, 0.15f);
            // The type is looked up by full name in BossAttack's assembly. A boss id with no
            // BossAttack class of its own falls back to the base BossAttack.
            Type type = typeof(BossAttack).Assembly.GetType("BossAttack" + id) ?? typeof(BossAttack);
            // The hitbox component is linked to this boss's BossEntity through Set, by member
            // name.
            Set(hitbox.AddComponent(type), "bossEntity", go.GetComponent<BossEntity>());
            BoxCollider2D box = hitbox.AddComponent<BoxCollider2D>();
            box.size = new Vector2(1.3f, 0.3f);   // the boss's reach: its body and attack range
            // Marked as a trigger, so overlaps are reported without a physical push.
            box.isTrigger = true;
            return go;
        }

        /// <summary>
        /// A unit by its id: its entity class T, Spine, PolyNav, a body (the hero's a box), a center, an HP bar, and
        /// Attack_&lt;id&gt; pointing at it where it has one (with an arrow, or 11014's own bullet, where it shoots).
        /// </summary>
        static T Unit<T>(string id, string tag, string layer, string skeleton = "skeletonAnimation", string clip = "clipHealth") where T : MonoBehaviour
        {
            GameObject go = Make(id);
            go.tag = tag;
            // The layer is looked up by name among the project's layer names.
            go.layer = LayerMask.NameToLayer(layer);
            T entity = go.AddComponent<T>();
            Set(entity, "id", id);
            // skeleton and clip name the entity's own fields, so entity classes with other field
            // names can pass their names in.
            Set(entity, skeleton, go.AddComponent<SkeletonAnimation>());
            go.AddComponent<PolyNavAgent>();
            // A PlayerEntity gets a 0.3 by 0.3 box; every other unit gets a circle of radius 0.15.
            if (entity is PlayerEntity) go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
            else go.AddComponent<CircleCollider2D>().radius = 0.15f;
            // Exactly one collider was added just above, so GetComponent<Collider2D> returns it
            // whichever kind it is, and both kinds are lifted 0.15.
            go.GetComponent<Collider2D>().offset = new Vector2(0f, 0.15f);
            Set(entity, "center", Make("center", go.transform, 0f, 0.15f).transform);
            GameObject bar = Make("HealthBar", go.transform, 0f, 0.5f);
            Set(entity, "healthBar", bar);
            Set(entity, clip, Make<tk2dClippedSprite>("clip", bar.transform));
            // The health bar is built hidden.
            bar.SetActive(false);
            // The Attack_ class is looked up by name in T's assembly. Units without one are
            // finished here.
            Type attack = typeof(T).Assembly.GetType("Attack_" + id);
            if (attack == null) return entity;
            Component component = go.AddComponent(attack);
            // Non-public fields are included so that private references get filled too.
            foreach (FieldInfo f in attack.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // The field type must equal T exactly, so a field typed as a base class of T is
                // left unset.
                if (f.FieldType == typeof(T)) f.SetValue(component, entity);
                // Any field named bullet gets bullet/bl_11014 for unit 11014 and bullet/arrow for
                // every other unit.
                if (f.Name == "bullet") f.SetValue(component, Resources.Load<GameObject>(id == "11014" ? "bullet/bl_11014" : "bullet/arrow"));
            }
            return entity;
        }

        static T RoundBullet<T>(string name) where T : Component
        {
            T bullet = Make<T>(name);
            // The layer is set by name. A trigger circle collider lets the bullet report hits
            // without colliding.
            bullet.gameObject.layer = LayerMask.NameToLayer("BulletSoldier_Layer");
            bullet.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            return bullet;
        }
    }

    public static partial class Session
    {
        /// <summary>The buttons shown greyed for want of gold: a faded sprite, or a mask over a summon icon.</summary>
        static void ShowGreyed(StringBuilder sb)
        {
            // A button counts as greyed when its sprite alpha is below 1 (0.5 counts, 1 does not)
            // or when it is a summon icon whose mask is active. A missing sprite compares as
            // false. Only tappable buttons are considered.
            sb.Append("\ngreyed: " + string.Join(", ", Buttons().Where(b => b.GetComponent<tk2dSprite>()?.color.a < 1f
                || b.GetComponent<UIIconSummon>()?.m_Mask.activeSelf == true).Select(b => b.gameObject.name)));
        }
    }
}
