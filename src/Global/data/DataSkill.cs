/*
 * Holds per-level numbers for four skills and their display texts in two languages.
 * SkillDictionary maps a skill id from 0 to 3 to a list of six SkillItem rows. SkillDetail maps
 * the same ids to an icon, a name template and a description template, picked by
 * GameStatic.m_CountryCode. Because the two maps share ids, one id reaches both the numbers and
 * the texts.
 */
using UnityEngine; 
using System.Collections.Generic;

public class DataSkill {

    /// <summary>
    /// Each list holds six rows whose first argument equals its position, 0 to 5, so list[i] is the
    /// row tagged i. In all four skills, rows 0 and 1 carry identical remaining values. Example:
    /// skill 1, row 3 is (3, 400, 0, 68, 0, 0, 1, 8, 17).
    /// </summary>
    private static Dictionary<int, List<SkillItem>> skillDictionary = new Dictionary<int, List<SkillItem>>() 
    {    
        { 0, new List<SkillItem>() 
            {
                new SkillItem(0, 200, 300, 0, 0, 0, 0, 0, 80), 
                new SkillItem(1, 200, 300, 0, 0, 0, 0, 0, 80),
                new SkillItem(2, 300, 450, 0, 0, 0, 0, 0, 70) ,
                new SkillItem(3, 400, 575, 0, 0, 0, 0, 0, 60) ,
                new SkillItem(4, 500, 700, 0, 0, 0, 0, 0, 50) ,
                new SkillItem(5, 500, 900, 0, 0, 0, 0, 0, 50) ,
            }
        },       
        { 1, new List<SkillItem>() 
            {
                new SkillItem(0, 200, 0, 22, 0, 0, 1, 6, 20), 
                new SkillItem(1, 200, 0, 22, 0, 0, 1, 6, 20),
                new SkillItem(2, 300, 0, 58, 0, 0, 1, 6, 19) ,
                new SkillItem(3, 400, 0, 68, 0, 0, 1, 8, 17) ,
                new SkillItem(4, 500, 0, 108, 0, 0, 1, 8, 16) ,
                new SkillItem(5, 500, 0, 146, 0, 0, 1, 10, 14) ,
            }
        },
        { 2, new List<SkillItem>() 
            {
                new SkillItem(0, 200, 0, 0, 40, 0, 0, 4,  40),  
                new SkillItem(1, 200, 0, 0, 40, 0, 0, 4,  40),
                new SkillItem(2, 300, 0, 0, 60, 0, 0, 4,  38) ,
                new SkillItem(3, 400, 0, 0, 70, 0, 0, 6,  36) ,
                new SkillItem(4, 500, 0, 0, 80, 0, 0, 6,  34) ,
                new SkillItem(5, 500, 0, 0, 80, 0, 0, 8,  30) ,
            }
        },
        { 3, new List<SkillItem>() 
            {
                new SkillItem(0, 200, 200, 0, 0, 10, 0, 10, 60), 
                new SkillItem(1, 200, 200, 0, 0, 10, 0, 10, 60),
                new SkillItem(2, 300, 200, 0, 0, 12, 0, 20, 55) ,
                new SkillItem(3, 400, 200, 0, 0, 14, 0, 30, 50) ,
                new SkillItem(4, 500, 200, 0, 0, 16, 0, 40, 45) ,
                new SkillItem(5, 500, 200, 0, 0, 18, 0, 50, 40) ,
            }
        },
    };

    /// <summary>
    /// Templates differ in slot count. Each name has a single {0}. Descriptions use only {0} for id
    /// 0, {0} and {1} for id 2, and {0} to {2} for ids 1 and 3, so formatting with too few
    /// arguments throws FormatException. The ^-prefixed tokens are plain text to C# formatting and
    /// pass through unchanged.
    /// </summary>
    private static Dictionary<int, SkillDetail> skillDetail_VN = new Dictionary<int, SkillDetail>() 
    {    
        { 0,    new SkillDetail( "icon_skill1", "Bão Thiên Thạch{0}", "Triệu hồi cơn mưa thiên thạch tại một vị trí. Gây ^c0fff{0} ^cffffsát thương tới kẻ địch trong vùng ảnh hưởng." ) },
        { 1,    new SkillDetail( "icon_skill2", "Ban Phước{0}", "Cứ ^c0fff{0}s ^cffffphục hồi ^c0fff{1}hp ^cffffcho đồng minh trong phạm vi, tồn tại trong ^c0fff{2}s." ) },
        { 2,    new SkillDetail( "icon_skill3", "Sương Mù{0}", "Trong sương mù, tất cả anh hùng và lính tăng ^c0fff{0}% ^cfffftỷ lệ né tránh, tồn tại trong ^c0fff{1}s." ) },
        { 3,    new SkillDetail( "icon_skill4", "Tháp Tên{0}", "Tháp tiến tấn công kẻ địch xung quanh trong ^c0fff{0}s^cffff, gây ^c0fff{1}^cffff sát thương trong phạm vi ^c0fff{2}." ) },
    };

    private static Dictionary<int, SkillDetail> skillDetail_EN = new Dictionary<int, SkillDetail>() 
    {    
        { 0,    new SkillDetail( "icon_skill1", "Meteorite Storm{0}", "Meteorite Storm release the fireballs to location, inflicting ^c0fff{0} ^cffffdamage to enemies within range." ) },
        { 1,    new SkillDetail( "icon_skill2", "Blessing of Battle{0}", "^c0fff{0}s ^cffffrecover ^c0fff{1}hp ^cffffto units in the specified range for ^c0fff{2}s." ) },
        { 2,    new SkillDetail( "icon_skill3", "Fog{0}", "In the fog, all heroes and creeps increase dodge rate by ^c0fff{0}% ^cfffffor ^c0fff{1}s." ) },
        { 3,    new SkillDetail( "icon_skill4", "Building Tower{0}", "Arrows Tower attack on scope of the enemy automatically for ^c0fff{0}s^cffff, ^c0fff{1}^cffff damage with attack range is ^c0fff{2}." ) },
    };

    public static Dictionary<int, List<SkillItem>> SkillDictionary{get{return skillDictionary;}}

    /// <summary>
    /// Same selection rule as the other data classes: an exact "VN" or "EN" returns the stored
    /// dictionary by reference. Any other code yields a fresh empty dictionary, where indexing a
    /// skill id throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<int, SkillDetail> skillDetail{
        get{
            Dictionary<int, SkillDetail> data = new Dictionary<int, SkillDetail>() ;
            switch(GameStatic.m_CountryCode)
            {
            case "VN":
                data = skillDetail_VN;
                    break;
            case "EN":
                data = skillDetail_EN;
                    break;
            }
            return data;
        }
    }

    /// <summary>
    /// Re-runs the language selection on every access, so a change to the country code takes effect
    /// on the next read.
    /// </summary>
    public static Dictionary<int, SkillDetail> SkillDetail{get{return skillDetail;}}
}


/// <summary>
/// Text bundle for one skill; the constructor copies its three strings without checks.
/// </summary>
public class SkillDetail
{
    public SkillDetail(string icon, string name, string desc){
        this.icon = icon;
        this.name = name;
        this.desc = desc;
    }

    public string icon { get; set;}
    public string name { get; set;}
    public string desc { get; set;}
    
}
