/*
 * Keeps the achievement table in Vietnamese and English and serves the one matching
 * GameStatic.m_CountryCode through m_MissionsData. Each MissionItem pairs an icon name and texts
 * with a float target, a progress starting at 0 and an int award. Every field is settable on the
 * shared items, so state written by one caller is seen by all later readers of the same language
 * list. The two lists are kept parallel by position.
 */
using UnityEngine; 
using System.Collections.Generic;

/// <summary>
/// Static holder only: every field and property is static, so an instance made through the empty
/// constructor carries no data of its own.
/// </summary>
public class DataMissions {

    /// <summary>
    /// Thirty-nine entries, and position, not icon, identifies a mission, since icons repeat
    /// (logo34 twice, logo6 twice, logo23 four times). Entry i here and entry i in the English list
    /// carry the same icon, target and award, so any insertion, removal or reordering must be
    /// mirrored in both lists or index-based lookups will pair different missions.
    /// </summary>
    private static List<MissionItem> m_MissionsData_VN = new List<MissionItem> () {   
        new MissionItem("logo42", "Chiến công đầu", "Tiêu diệt kẻ thù đầu tiên", 1f, 0f, 5),
        new MissionItem("logo41", "Lần đầu lập công", "Vượt qua màn chơi đầu tiên của thử thách", 1f, 0f, 5),
        new MissionItem("logo40", "Xưng bá thần giới", "Nâng cấp thành 'Human' 100 lần", 100f, 0f, 25),
        new MissionItem("logo39", "Xưng bá quỷ vương", "Nâng cấp thành 'Orc' 100 lần", 100f, 0f, 25),
        new MissionItem("logo38", "Sức mạnh mới", "Nâng cấp thành công 'Hero' lần đầu tiên", 1f, 0f, 5),
        new MissionItem("logo37", "Truy quét kẻ thù", "Tiêu diệt 500 kẻ địch", 500f, 0f, 25),
        new MissionItem("logo36", "Thành trì vững chắc", "Nâng cấp thành lên cấp độ cao nhất", 1f, 0f, 40),
        new MissionItem("logo34", "Biểu tượng anh hùng 1", "Đạt được 5 ngôi sao", 5f, 0f, 20),
        new MissionItem("logo34", "Biểu tượng anh hùng 2", "Đạt được 15 ngôi sao", 15f, 0f, 30),
        new MissionItem("logo33", "Biểu tượng anh hùng 3", "Đạt được 30 ngôi sao", 30f, 0f, 50),
        new MissionItem("logo29", "Biểu tượng anh hùng 4", "Đạt được 45 ngôi sao", 45f, 0f, 100),
        new MissionItem("logo32", "Không thể xâm phạm", "Nâng cấp thành lên cấp độ cao nhất 30 lần", 30f, 0f, 20),
        new MissionItem("logo31", "Càn quét quân địch", "Tiêu diệt 2.500 kẻ địch", 2500f, 0f, 10),
        new MissionItem("logo28", "Triệu hồi quân binh", "Xuất trận 150 lính đánh thuê", 150f, 0f, 15),
        new MissionItem("logo27", "Không thể cản phá", "Tiêu diệt 10.000 kẻ địch", 10000f, 0f, 50),
        new MissionItem("logo26", "Nhà cầm quân tài ba", "Xuất trận 50.000 quân", 50000f, 0f, 120),
        new MissionItem("logo25", "Thống lĩnh quân binh", "Xuất trận tất cả các lính đánh thuê trong 1 trận đấu", 1f, 0f, 90),
        new MissionItem("logo22", "Phú quý", "Đạt được 100.000 vàng", 100000f, 0f, 60),
        new MissionItem("logo21", "Thế như chẻ tre", "Tiêu diệt 1.000 kẻ địch", 1000f, 0f, 40),
        new MissionItem("logo20", "Anh hùng xa trường", "'Hero' bất kỳ tiêu diệt 99 kẻ địch", 99f, 0f, 80),
        new MissionItem("logo19", "Sức mạnh tiềm tàng", "'Hero' đạt cấp độ 5", 1f, 0f, 25),
        new MissionItem("logo18", "Bộc phá sức mạnh", "'Hero' đạt cấp độ 10", 1f, 0f, 50),
        new MissionItem("logo17", "Thống lĩnh vương quyền", "Hoàn thành tất cả màn chơi 'normal'", 30f, 0f, 60),
        new MissionItem("logo13", "Thống nhất bờ cõi", "Hoàn thành tất cả màn chơi 'medium'", 30f, 0f, 120),
        new MissionItem("logo12", "Làm chủ thiên hạ", "Hoàn thành tất cả màn chơi 'hard'", 30f, 0f, 240),
        new MissionItem("logo11", "Điều khiển phép thuật", "Sử dụng cơn bão thiên thạch 5 lần", 5f, 0f, 50),
        new MissionItem("logo10", "Chiến đấu tới cùng", "'Hero' chết 50 lần", 50f, 0f, 50),
        new MissionItem("logo9", "Sức mạnh thần giới", "Sử dụng cơn bão thiên thạch tiêu diệt 100 kẻ địch", 100f, 0f, 10),
        new MissionItem("logo8", "Sử dụng binh quyền", "Xuất trận 1000 lính đánh thuê", 1000f, 0f, 100),
        new MissionItem("logo7", "Tiêu diệt tướng", "Tiêu diệt 23 boss", 23f, 0f, 46),
        new MissionItem("logo6", "Y thuật 1", "Sử dụng 100 lần phục hồi hp", 100f, 0f, 5),
        new MissionItem("logo6", "Y thuật 2", "Sử dụng 500 lần phục hổi hp", 500f, 0f, 25),
        new MissionItem("logo5", "Y thuật 3", "Sử dụng 1.000 lần phục hổi hp", 1000f, 0f, 50),
        new MissionItem("logo4", "Y thuật 4", "Sử dụng 10.000 lần phục hổi hp", 10000f, 0f, 500),
        new MissionItem("logo23", "Băng Thuật 1", "Sử dụng 100 lần đóng băng đối phương", 100f, 0f, 5),
        new MissionItem("logo23", "Băng Thuật 2", "Sử dụng 500 lần đóng băng đổi phương", 500f, 0f, 25),
        new MissionItem("logo23", "Băng Thuật 3", "Sử dụng 1.000 lần đóng băng đổi phương", 1000f, 0f, 50),
        new MissionItem("logo23", "Băng Thuật 4", "Sử dụng 10.000 lần đóng băng đổi phương", 10000f, 0f, 500),
        new MissionItem("logo1", "Tìm kiếm đồng minh", "Chia sẻ game", 1f, 0f, 200),      
    };

    /// <summary>
    /// Mirrors the Vietnamese list entry for entry, and only the name and description strings
    /// differ. Example: index 5 in both lists is logo37 with target 500 and award 25, and index 12
    /// is logo31 with target 2500 and award 10.
    /// </summary>
    private static List<MissionItem> m_MissionsData_EN = new List<MissionItem> () {   
        new MissionItem("logo42", "First Blood", "Kill first enemy", 1f, 0f, 5),
        new MissionItem("logo41", "First victory", "Pass the first stage", 1f, 0f, 5),
        new MissionItem("logo40", "King of the Terran", "Upgrade Terran castle 100 times", 100f, 0f, 25),
        new MissionItem("logo39", "King of the Forest", "Upgrade Forest castle 100 times", 100f, 0f, 25),
        new MissionItem("logo38", "New Power", "First upgrade the Hero", 1f, 0f, 5),
        new MissionItem("logo37", "Bloodstained", "Kill 500 enemies", 500f, 0f, 25),
        new MissionItem("logo36", "Strong Kingdom", "Upgrade max level of castle", 1f, 0f, 40),
        new MissionItem("logo34", "Honor of Hero 1", "Achieving 5 stars", 5f, 0f, 20),
        new MissionItem("logo34", "Honor of Hero 2", "Achieving 15 stars", 15f, 0f, 30),
        new MissionItem("logo33", "Honor of Hero 3", "Achieving 30 stars", 30f, 0f, 50),
        new MissionItem("logo29", "Honor of Hero 4", "Achieving 45 stars", 45f, 0f, 100),
        new MissionItem("logo32", "Barrack", "Upgrade max level of castle 30 times", 30f, 0f, 20),
        new MissionItem("logo31", "Unstoppable", "Kill 2.500 enemies", 2500f, 0f, 10),
        new MissionItem("logo28", "Military control 1", "Summon 150 mercenaries", 150f, 0f, 15),
        new MissionItem("logo27", "Become legendary", "Kill 10.000 enemies", 10000f, 0f, 50),
        new MissionItem("logo26", "King of War", "Call 50.000 soldiers", 50000f, 0f, 120),
        new MissionItem("logo25", "Recruit", "Call all type of mercenary", 1f, 0f, 90),
        new MissionItem("logo22", "Spoil", "Earn 100.000 coins", 100000f, 0f, 60),
        new MissionItem("logo21", "Moving on!", "Kill 1.000 enemies", 1000f, 0f, 40),
        new MissionItem("logo20", "Commander power", "Kill 99 enemies with hero", 99f, 0f, 80),
        new MissionItem("logo19", "Discover the Power", "Hero is 5 levels", 1f, 0f, 25),
        new MissionItem("logo18", "Explosive power", "Hero is 10 levels", 1f, 0f, 50),
        new MissionItem("logo17", "Dominate the world 1", "Complete all normal stages", 30f, 0f, 60),
        new MissionItem("logo13", "Dominate the world 2", "Complete all medium stages", 30f, 0f, 120),
        new MissionItem("logo12", "Dominate the world 3", "Complete all hard stages", 30f, 0f, 240),
        new MissionItem("logo11", "Control magic", "Use Meteorite Storm 5 times", 5f, 0f, 50),
        new MissionItem("logo10", "Unable to death", "Hero dies 50 times", 50f, 0f, 50),
        new MissionItem("logo9", "The strength of meteorite", "Kill 100 enemies with Meteorite Storm", 100f, 0f, 10),
        new MissionItem("logo8", "Military control 2", "Summon 1.000 mercenaries", 1000f, 0f, 100),
        new MissionItem("logo7", "Kill Commanders", "Kill 23 bosses", 23f, 0f, 46),
        new MissionItem("logo6", "Bless 1", "Use 100 times Blessing of Battle", 100f, 0f, 5),
        new MissionItem("logo6", "Bless 2", "Use 500 times Blessing of Battle", 500f, 0f, 25),
        new MissionItem("logo5", "Bless 3", "Use 1.000 times Blessing of Battle", 1000f, 0f, 50),
        new MissionItem("logo4", "Bless 4", "Use 10.000 times Blessing of Battle", 10000f, 0f, 500),
        new MissionItem("logo23", "Freeze 1", "Use 100 freeze items", 100f, 0f, 5),
        new MissionItem("logo23", "Freeze 2", "Use 500 freeze items", 500f, 0f, 25),
        new MissionItem("logo23", "Freeze 3", "Use 1.000 freeze items", 1000f, 0f, 50),
        new MissionItem("logo23", "Freeze 4", "Use 10.000 freeze items", 10000f, 0f, 500),
        new MissionItem("logo1", "Looking for Allies", "Share game with your friends", 1f, 0f, 200),      
    };

    /// <summary>
    /// Does nothing; the static lists are built before the first access to any static member,
    /// whether or not an instance is ever created.
    /// </summary>
    public DataMissions()
    {
		
    }


    /// <summary>
    /// Picks the list by an exact, case-sensitive match of the country code. "VN" or "EN" returns
    /// the stored static list by reference, and anything else, null included, returns the empty
    /// list created on the getter's first line.
    /// </summary>
    public static List<MissionItem> m_MissionsData{
        get{
            // Default result for unmatched codes; each such call makes a new list, so adding to it
            // never touches the stored tables.
            List<MissionItem> data = new List<MissionItem> ();
            switch(GameStatic.m_CountryCode)
            {
            case "VN":
                data = m_MissionsData_VN;
                break;
            case "EN":
                data = m_MissionsData_EN;
                break;
            }
            return data;
        }
    }   

}

/// <summary>
/// One achievement row. target and progress are floats while award is an int. The constructor
/// copies its arguments straight into settable properties without checks, so a zero or negative
/// target is stored as given.
/// </summary>
public class MissionItem
{
    public MissionItem(string icon, string name, string description, float target, float progress, int award){
        this.icon = icon;
        this.name = name;
        this.description = description;
        this.target = target;
        // Every entry in both tables passes 0f here, so progress starts at zero in freshly
        // initialized data.
        this.progress = progress;
        this.award = award;
    }

    public string icon { get; set;}
    public string name { get; set;}
    public string description { get; set;}
    public float target { get; set;}
    /// <summary>
    /// Mutated in place on the shared static item; nothing in this class clamps it to target.
    /// </summary>
    public float progress { get; set;}
    /// <summary>
    /// Whole-number reward; the values in both tables range from 5 to 500.
    /// </summary>
    public int award { get; set;}   
}
