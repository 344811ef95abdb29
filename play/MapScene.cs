/*
 * Builds scene "map" and its dialogs in code. RegisterMap stores builders for the toast and for
 * the dialogs opened by path. Map creates MapChoose with its camera and background anchors, header
 * texts, a row of fourteen buttons, thirty stage flags and eight dialogs under the camera's
 * MiddleCenter. Every dialog builder adds a dimming Mask and a Table child, then puts buttons on
 * the Table whose clicks send a named message to the dialog component. Mask and Indexed are the
 * helpers the builders share.
 */
using Spine.Unity;
using UnityEngine;

namespace Play
{
    // scene "map": stage flags on a background three screens wide, the header and buttons on the camera,
    // and the dialogs that MapChoose opens
    public static partial class Scenes
    {
        /// <summary>
        /// Map lays out this many stage flags, indexed 0 to 29 and named Stage1 to Stage30.
        /// </summary>
        public const int StageCount = 30;

        /// <summary>
        /// Giftcode and DailyReward are stored as bare named objects with no component; the other
        /// four entries use the builders below.
        /// </summary>
        static void RegisterMap()
        {
            Host.Prefabs["ui/Toast"] = Toast;
            Host.Prefabs["ui/dialog/Dialog_UI_Award"] = DialogAward;
            Host.Prefabs["ui/dialog/Dialog_UI_Mail"] = DialogMail;
            Host.Prefabs["ui/dialog/Dialog_UI_WatchVideo"] = DialogWatchVideo;
            Host.Prefabs["ui/dialog/Dialog_UI_Giftcode"] = () => Make("Dialog_UI_Giftcode");
            Host.Prefabs["ui/dialog/Dialog_UI_DailyReward"] = () => Make("Dialog_UI_DailyReward");
        }

        static void Map()
        {
            // The header, texts and buttons are children of the camera and move with it; the
            // background anchors and stage flags are given no parent.
            Transform cam = MainCamera().transform;
            MapChoose map = Make<MapChoose>("MapChoose");
            map.musicMenu = Resources.Load<AudioClip>("sound/music_menu");
            map.m_Camera = cam;
            map.Anchor_Left_Camera = Make("Anchor_Left_Camera", cam, -4.8f).transform;
            map.Anchor_Center_Camera = Make("Anchor_Center_Camera", cam).transform;
            // The background anchors lie 28.8 units apart, from -4.8 to 24, and the left one
            // shares x -4.8 with the left camera anchor.
            map.Anchor_Left_BG = Make("Anchor_Left_BG", null, -4.8f).transform;
            map.Anchor_Right_BG = Make("Anchor_Right_BG", null, 24f).transform;
            // MiddleCenter is a camera child and parents all eight dialogs built at the end of
            // Map, so they move with the camera.
            Transform middle = map.m_MiddleCenter = Make("MiddleCenter", cam).transform;

            // The header row sits at y 2.8, with the header at x -4.2 and five texts from -2 to
            // 3.5.
            map.m_Header = Make<tk2dSprite>("Header", cam, -4.2f, 2.8f);
            map.m_TxtStar = Text("TxtStar", cam, -2f, 2.8f);
            map.m_TxtDiamond = Text("TxtDiamond", cam, 0f, 2.8f);
            map.m_TxtLeftStar = Text("TxtLeftStar", cam, 1.5f, 2.8f);
            map.m_TxtMiddleStar = Text("TxtMiddleStar", cam, 2.5f, 2.8f);
            map.m_TxtRightStar = Text("TxtRightStar", cam, 3.5f, 2.8f);

            GameObject target = map.gameObject;
            string[] buttons = { "BtnBack", "OnClickBackScene", "BtnHeroes", "OnClickOpenHeroes", "BtnSummon", "OnClickOpenSummon",
                "BtnShop", "OnClickOpenShop", "BtnSkill", "OnClickOpenSkiLL", "BtnAchievement", "OnClickOpenAchievement",
                "BtnChest", "OnClickRewardByStar", "BtnRate", "OnClickRate", "BtnSetting", "OnClickSetting",
                "BtnGiftcode", "OnClickGiftcode", "BtnDailyReward", "OnClickDailyReward", "BtnMail", "OnClickMail",
                "BtnAddDiamonds", "OnClickAddDiamonds", "BtnWatchAds", "OnClickWatchAds" };
            // There are fourteen pairs, and i takes even values, so x = -4.4 + i * 0.34 steps 0.68
            // per button: BtnBack at -4.4, BtnRate (i = 14) at 0.36 and BtnWatchAds (i = 26) at
            // 4.44, all at y -2.8.
            for (int i = 0; i < buttons.Length; i += 2) Button(buttons[i], cam, target, buttons[i + 1], -4.4f + i * 0.34f, -2.8f);

            for (int i = 0; i < StageCount; i++)
            {
                // Flags run left to right 0.93 apart from x -4, alternating below and above: index
                // 0 at (-4, -0.6), index 1 at (-3.07, 0.6), index 29 at (22.97, 0.6). The null
                // target is replaced by the StageFlag added next.
                tk2dUIItem item = Button("Stage" + (i + 1), null, null, "OnClickFlag", -4f + i * 0.93f, i % 2 == 0 ? -0.6f : 0.6f);
                StageFlag flag = item.gameObject.AddComponent<StageFlag>();
                item.sendMessageTarget = flag.gameObject;
                flag.m_StageIndex = i;
                flag.m_TargetSprite = item.GetComponent<tk2dSprite>();
                flag.m_BoxCollider = item.GetComponent<BoxCollider>();
                // Three stars sit above each flag, the middle one 0.05 higher than the outer two
                // at x ±0.2.
                flag.m_StarSprite1 = Make<tk2dSprite>("Star1", item.transform, -0.2f, 0.4f);
                flag.m_StarSprite2 = Make<tk2dSprite>("Star2", item.transform, 0f, 0.45f);
                flag.m_StarSprite3 = Make<tk2dSprite>("Star3", item.transform, 0.2f, 0.4f);
            }

            map.Dialog_MapShow = DialogMapShow(middle);
            map.Dialog_Setting = DialogSetting(middle);
            map.Dialog_Quit = DialogQuit(middle);
            map.Dialog_Heroes = DialogHeroes(middle);
            map.Dialog_Summon = DialogSummon(middle);
            map.Dialog_Shop = DialogShop(middle);
            map.Dialog_SkiLL = DialogSkill(middle);
            map.Dialog_Achievement = DialogAchievement(middle);
        }

        /// <summary>
        /// A black sliced sprite at alpha 0.6, added as a child of the dialog before its Table.
        /// </summary>
        static GameObject Mask(Transform dialog)
        {
            tk2dSlicedSprite mask = Make<tk2dSlicedSprite>("Mask", dialog);
            mask.color = new Color(0f, 0f, 0f, 0.6f);
            return mask.gameObject;
        }

        static GameObject DialogMapShow(Transform parent)
        {
            Dialog_Map_Show d = Make<Dialog_Map_Show>("Dialog_Map_Show", parent, false);
            d.m_Mask = Mask(d.transform);
            // The assignment stores the Table's GameObject in m_Dialog, and its transform parents
            // the rest; each dialog builder below repeats this pattern.
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_TxtStage = Text("TxtStage", table, 0f, 1.8f);
            d.m_TxtDetail = Text("TxtDetail", table, 0f, 0.5f);
            d.m_MiniView = Make<tk2dSprite>("MiniView", table, -2f, 0.5f);
            d.m_Star1 = Make<tk2dSprite>("Star1", table, -0.5f, 1.3f);
            d.m_Star2 = Make<tk2dSprite>("Star2", table, 0f, 1.3f);
            d.m_Star3 = Make<tk2dSprite>("Star3", table, 0.5f, 1.3f);
            string[] modes = { "BtnNormal", "BtnMedium", "BtnHard" };
            for (int i = 0; i < modes.Length; i++)
            {
                // Modes 1 to 3 sit at x -1, 0 and 1. Each button's message goes to its own
                // StageModeSwitch, since sendMessageTarget is set to the button's object below in
                // place of the null target.
                tk2dUIItem mode = Button(modes[i], table, null, "OnClickIcon", -1f + i, -0.8f);
                StageModeSwitch modeSwitch = mode.gameObject.AddComponent<StageModeSwitch>();
                modeSwitch.m_LevelMode = i + 1;
                mode.sendMessageTarget = mode.gameObject;
            }
            // Find looks the buttons up by the names in modes, so renaming one there breaks its
            // lookup with a NullReferenceException.
            d.m_BtnNormal = table.Find("BtnNormal").GetComponent<tk2dSprite>();
            d.m_BtnMedium = table.Find("BtnMedium").GetComponent<tk2dSprite>();
            d.m_BtnHard = table.Find("BtnHard").GetComponent<tk2dSprite>();
            Button("BtnPlayGame", table, d.gameObject, "OnClickPlayGame", 1f, -1.8f);
            Button("BtnMapShowExit", table, d.gameObject, "OnClickExit", 2.5f, 1.8f);
            return d.gameObject;
        }

        static GameObject DialogSetting(Transform parent)
        {
            Dialog_Setting d = Make<Dialog_Setting>("Dialog_Setting", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            Button("BtnMusic", table, d.gameObject, "OnClickMusic", -1f);
            Button("BtnSound", table, d.gameObject, "OnClickSound", 1f);
            Button("BtnSettingExit", table, d.gameObject, "OnClickExit", 2f, 1.5f);
            // Each X mark is a child of its button, found by name under the Table.
            d.m_XMusic = Make("XMusic", table.Find("BtnMusic"));
            d.m_XSound = Make("XSound", table.Find("BtnSound"));
            return d.gameObject;
        }

        static GameObject DialogQuit(Transform parent)
        {
            Dialog_Quit d = Make<Dialog_Quit>("Dialog_Quit", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            Button("BtnQuitYes", table, d.gameObject, "OnClickYes", -1f);
            // No sends OnClickExit, the same message the other dialogs' exit buttons use.
            Button("BtnQuitNo", table, d.gameObject, "OnClickExit", 1f);
            return d.gameObject;
        }

        /// <summary>
        /// Adds an Index holding the given number to the item's object and returns that object's
        /// component of type T, which is null if it has none.
        /// </summary>
        static T Indexed<T>(tk2dUIItem item, int index) where T : Component
        {
            item.gameObject.AddComponent<Index>().m_Index = index;
            return item.GetComponent<T>();
        }

        static GameObject DialogHeroes(Transform parent)
        {
            Dialog_Heroes d = Make<Dialog_Heroes>("Dialog_Heroes", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            // Five hero buttons 0.86 apart from x -3.5, carrying Index 0 to 4; the returned sprite
            // is not kept.
            for (int i = 0; i < 5; i++) Indexed<tk2dSprite>(Button("BtnHero" + (i + 1), table, d.gameObject, "OnClickSelectHero", -3.5f + i * 0.86f, 0f), i);
            d.m_Comm_Hero_Selected = Make("HeroSelected", table, -3.5f).transform;
            d.m_Comm_Check_Selected = Make("HeroChecked", table, -3.75f, 0.27f).transform;
            d.m_Comm_Avatar = Make<tk2dSprite>("Avatar", table, 1.5f, 1f);
            d.m_Comm_Mask_Avatar = Make<tk2dSprite>("AvatarMask", d.m_Comm_Avatar.transform);
            d.m_Skill_Icon_Global = Make<tk2dSprite>("SkillIcon", table, 1.5f, -0.8f);
            tk2dSprite[] icons = new tk2dSprite[4];
            d.m_Stack_Layout = new RowStack[4];
            // For each of the four skills there is a button with Index i and a RowStack of four
            // pips 0.2 apart under it; skill 0's pips are at x -0.3, -0.1, 0.1 and 0.3 relative to
            // its icon.
            for (int i = 0; i < 4; i++)
            {
                icons[i] = Indexed<tk2dSprite>(Button("BtnHeroSkill" + (i + 1), table, d.gameObject, "OnClickSelectSkill", -1.5f + i * 0.8f, -0.8f), i);
                d.m_Stack_Layout[i] = new RowStack { m_RowData = new GameObject[4] };
                for (int j = 0; j < 4; j++) d.m_Stack_Layout[i].m_RowData[j] = Make("Pip" + (j + 1), icons[i].transform, -0.3f + j * 0.2f, -0.4f);
            }
            d.m_Skill_Icon_1 = icons[0];
            d.m_Skill_Icon_2 = icons[1];
            d.m_Skill_Icon_3 = icons[2];
            d.m_Skill_Icon_4 = icons[3];
            d.m_Skill_Stack = new GameObject[0];
            d.m_Comm_Skill_Selected = Make("SkillSelected", table, -1.5f, -0.8f).transform;
            string[] texts = { "TxtHeroSkillName", "TxtHeroSkillDesc", "TxtHeroCost", "TxtHeroLevel", "TxtHeroHp", "TxtHeroAttack",
                "TxtHeroDefense", "TxtHeroAttackSpeed", "TxtHeroMoveSpeed", "TxtHeroAttackInterval" };
            tk2dTextMesh[] t = new tk2dTextMesh[texts.Length];
            // Ten texts form one column at x 2.8, from y 1.5 down in steps of 0.3 to 1.5 - 9 * 0.3
            // = -1.2. t[k] belongs to the k-th name, so the order in texts must match the field
            // assignments below.
            for (int i = 0; i < texts.Length; i++) t[i] = Text(texts[i], table, 2.8f, 1.5f - i * 0.3f);
            d.m_Text_Name = t[0]; d.m_Text_Desc = t[1]; d.m_Text_Cost = t[2]; d.m_Text_Level = t[3]; d.m_Text_Hp = t[4];
            d.m_Text_Attack = t[5]; d.m_Text_Defense = t[6]; d.m_Text_AttackSpeed = t[7]; d.m_Text_MoveSpeed = t[8]; d.m_Text_AttackInterval = t[9];
            // The upgrade button is made with Make and wired by hand rather than through Button;
            // it gets a tk2dSlicedSprite, stored as m_Btn_Upgrade, and two label children.
            tk2dUIItem upgrade = Make<tk2dUIItem>("BtnUpgradeHero", table, 2.8f, -1.8f);
            upgrade.sendMessageTarget = d.gameObject;
            upgrade.SendMessageOnClickMethodName = "OnClickUpgradeHero";
            d.m_Btn_Upgrade = upgrade.gameObject.AddComponent<tk2dSlicedSprite>();
            Make("LabelUpgrade", upgrade.transform);
            Make("LabelSelect", upgrade.transform);
            Button("BtnHeroesExit", table, d.gameObject, "OnClickExit", 3.8f, 2f);
            return d.gameObject;
        }

        static GameObject DialogSummon(Transform parent)
        {
            Dialog_Summon d = Make<Dialog_Summon>("Dialog_Summon", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            // Ten summon buttons form two rows of five. i % 5 picks the column, 0.8 apart from
            // -1.15, and i < 5 picks the row at y 1 or 0.2; e.g. i = 7 lands at (0.45, 0.2) with
            // Index 7.
            for (int i = 0; i < 10; i++) Indexed<tk2dSprite>(Button("BtnSummon" + (i + 1), table, d.gameObject, "OnClickSelectSummon", -1.15f + i % 5 * 0.8f, i < 5 ? 1f : 0.2f), i);
            d.m_Comm_Summon_Selected = Make("SummonSelected", table, -1.15f, 1f).transform;
            d.m_Animation = Make<SkeletonAnimation>("Preview", table, -3f, 0f);
            d.m_Animation.skeletonDataAsset = Resources.Load<SkeletonDataAsset>("ui/skeletonData/ui_npc_0");
            d.m_Text_Name = Text("TxtSummonName", table, 2.8f, 1.5f);
            d.m_Text_Desc = Text("TxtSummonStory", table, 2.8f, 1f);
            d.m_Text_Hp = Text("TxtSummonHp", table, 2.8f, 0.4f);
            d.m_Text_Attack = Text("TxtSummonAttack", table, 2.8f, 0.1f);
            d.m_Text_Defense = Text("TxtSummonDefense", table, 2.8f, -0.2f);
            d.m_Text_MoveSpeed = Text("TxtSummonMoveSpeed", table, 2.8f, -0.5f);
            Button("BtnSummonUpgrade", table, d.gameObject, "OnClickSummonUpgrade", 2.8f, -1.8f);
            Button("BtnSummonExit", table, d.gameObject, "OnClickExit", 3.8f, 2f);

            // The upgrade subdialog is a child of Dialog_Summon itself, not of its Table, and has
            // no mask of its own.
            Dialog_Summon_Upgrade up = Make<Dialog_Summon_Upgrade>("Dialog_Summon_Upgrade", d.transform, false);
            d.m_Dialog_Upgrade = up.gameObject;
            up.m_Image_Icon = Make<tk2dSprite>("SummonIcon", up.transform, -1.5f, 0.5f);
            up.m_Text_Name = Text("TxtSummonUpName", up.transform, 0.5f, 1f);
            up.m_Text_Desc = Text("TxtSummonUpDesc", up.transform, 0.5f, 0f);
            up.m_Text_Cost = Text("TxtSummonUpCost", up.transform, 0.5f, -1f);
            // Of this button, only the GameObject is kept, as m_BtnUpgrade.
            up.m_BtnUpgrade = Button("BtnSummonUp", up.transform, up.gameObject, "OnClickUp", 1.5f, -1f).gameObject;
            Button("BtnSummonUpExit", up.transform, up.gameObject, "OnClickExit", 2.5f, 1.5f);
            return d.gameObject;
        }

        static GameObject DialogSkill(Transform parent)
        {
            Dialog_SkiLL d = Make<Dialog_SkiLL>("Dialog_SkiLL", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_TxtSkillPicked = Text("TxtSkillPicked", table, 0f, 1.8f);
            d.m_Tickers = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // Four skills sit 1.6 apart from x -2.4 to 2.4. Each pick button and the info
                // button 1 below it carry an IndexSkill with the same i, and the ticker sits on
                // the pick button.
                tk2dUIItem skill = Button("BtnSkill" + (i + 1), table, d.gameObject, "OnClickSelectSkill", -2.4f + i * 1.6f);
                skill.gameObject.AddComponent<IndexSkill>().indexSkill = i;
                d.m_Tickers[i] = Make("Ticker" + (i + 1), skill.transform, 0.4f, 0.4f);
                Button("BtnSkillInfo" + (i + 1), table, d.gameObject, "OnClickUpgrade", -2.4f + i * 1.6f, -1f)
                    .gameObject.AddComponent<IndexSkill>().indexSkill = i;
            }
            Button("BtnSkillExit", table, d.gameObject, "OnClickExit", 3f, 1.8f);

            // Like the summon upgrade, this subdialog hangs under the dialog root and has no mask.
            Dialog_Skill_Upgrade up = Make<Dialog_Skill_Upgrade>("Dialog_Skill_Upgrade", d.transform, false);
            d.m_DialogUpgrade = up.gameObject;
            up.m_SpriteIcon = Make<tk2dSprite>("SpriteIcon", up.transform, -1.5f, 0.5f);
            up.m_TxtCoolDown = Text("TxtCoolDown", up.transform, -1.5f, -0.3f);
            up.m_TxtName = Text("TxtName", up.transform, 0.5f, 1f);
            up.m_TxtDesc = Text("TxtDesc", up.transform, 0.5f, 0f);
            up.m_TextCost = Text("TextCost", up.transform, 0.5f, -1f);
            Button("BtnSkillUp", up.transform, up.gameObject, "OnClickUpgrade", 1.5f, -1f);
            Button("BtnSkillUpExit", up.transform, up.gameObject, "OnClickExit", 2.5f, 1.5f);
            return d.gameObject;
        }

        static GameObject DialogAchievement(Transform parent)
        {
            Dialog_Achievement d = Make<Dialog_Achievement>("Dialog_Achievement", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_UIScroll = Make<tk2dUIScrollableArea>("Scroll", table);
            d.m_Content = Make("Content", d.m_UIScroll.transform).transform;
            // The lambda builds one mission row and is handed to Resources.MakePrefab, whose
            // result becomes m_UIMission. The row's own tk2dUIItem sends OnClickMissionTemplate to
            // the row, and its border sprite is on the same object.
            d.m_UIMission = Resources.MakePrefab(() =>
            {
                UIMissionTemplate row = Make<UIMissionTemplate>("UIMission");
                tk2dUIItem claim = row.gameObject.AddComponent<tk2dUIItem>();
                claim.sendMessageTarget = row.gameObject;
                claim.SendMessageOnClickMethodName = "OnClickMissionTemplate";
                row.m_SpriteBorder = row.gameObject.AddComponent<tk2dSprite>();
                row.m_SpriteIcon = Make<tk2dSprite>("Icon", row.transform, -2.5f);
                row.m_TxtNameMission = Text("TxtName", row.transform, -1f, 0.2f);
                row.m_TxtDescMission = Text("TxtDesc", row.transform, -1f, -0.2f);
                row.m_TxtProgress = Text("TxtProgress", row.transform, 1.5f);
                row.m_TxtTarget = Text("TxtTarget", row.transform, 1.9f);
                row.m_ClipProgress = Make<tk2dClippedSprite>("ClipProgress", row.transform, 1.7f, -0.2f);
                row.m_TxtAward = Text("TxtAward", row.transform, 2.6f);
                return row.gameObject;
            });
            Button("BtnAchievementExit", table, d.gameObject, "OnClickExit", 3f, 1.8f);
            return d.gameObject;
        }

        static GameObject DialogShop(Transform parent)
        {
            Dialog_Shop d = Make<Dialog_Shop>("Dialog_Shop", parent, false);
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_Scroll_Diamond = Make<tk2dUIScrollableArea>("ScrollDiamond", table).gameObject;
            d.m_Scroll_Items = Make<tk2dUIScrollableArea>("ScrollItems", table).gameObject;
            // Five diamond packs sit 1.2 apart from x -2.4, each with its own message from
            // OnClickBuyDiamonds0 to OnClickBuyDiamonds4 rather than one shared message with an
            // index.
            for (int i = 0; i < 5; i++)
                Button("BtnBuyDiamonds" + i, d.m_Scroll_Diamond.transform, d.gameObject, "OnClickBuyDiamonds" + i, -2.4f + i * 1.2f);
            // Both tabs send OnClickSwitchTab and are told apart by Index, 0 for diamonds and 1
            // for items.
            d.m_Btn_Diamond = Indexed<tk2dSprite>(Button("BtnTabDiamond", table, d.gameObject, "OnClickSwitchTab", -1f, 1.8f), 0);
            d.m_Btn_Items = Indexed<tk2dSprite>(Button("BtnTabItems", table, d.gameObject, "OnClickSwitchTab", 1f, 1.8f), 1);
            Button("BtnShopExit", table, d.gameObject, "OnClickExit", 3f, 1.8f);
            return d.gameObject;
        }

        /// <summary>
        /// This dialog has no parent and stores its table as m_Table rather than m_Dialog.
        /// </summary>
        static GameObject DialogWatchVideo()
        {
            Dialog_WatchVideo d = Make<Dialog_WatchVideo>("Dialog_UI_WatchVideo");
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Table = Make("Table", d.transform)).transform;
            Button("BtnAccept", table, d.gameObject, "OnClickAccept", -1f, -1f);
            Button("BtnCancel", table, d.gameObject, "OnClickCancel", 1f, -1f);
            return d.gameObject;
        }

        static GameObject Toast()
        {
            // The toast has no mask; a sliced background and the message text are its only
            // children.
            UIToast toast = Make<UIToast>("Toast");
            toast.m_Background = Make<tk2dSlicedSprite>("Background", toast.transform);
            toast.m_TxtMessage = Text("Text", toast.transform);
            return toast.gameObject;
        }

        static GameObject DialogAward()
        {
            Dialog_Award d = Make<Dialog_Award>("Dialog_UI_Award");
            // The mask is created but kept in no field here.
            Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_Icon = Make<tk2dSprite>("Icon", table);
            d.m_TxtAmount = Text("TxtAmount", table, 0f, -0.6f);
            Button("BtnAwardOk", table, d.gameObject, "OnClickExit", 0f, -1.4f);
            return d.gameObject;
        }

        static GameObject DialogMail()
        {
            Dialog_Mail d = Make<Dialog_Mail>("Dialog_UI_Mail");
            d.m_Mask = Mask(d.transform);
            Transform table = (d.m_Dialog = Make("Table", d.transform)).transform;
            d.m_UIScroll = Make<tk2dUIScrollableArea>("Scroll", table);
            d.m_Content = Make("Content", d.m_UIScroll.transform).transform;
            d.m_UIMail = Resources.MakePrefab(() =>
            {
                // Each mail row is a MessageChat whose only child is its message text.
                MessageChat row = Make<MessageChat>("UIMail");
                row.txtMessage = Text("TxtMessage", row.transform);
                return row.gameObject;
            });
            // The mail dialog closes through OnClickClose, where the map's dialogs use
            // OnClickExit.
            Button("BtnMailClose", table, d.gameObject, "OnClickClose", 2.5f, 1.8f);
            return d.gameObject;
        }
    }
}
