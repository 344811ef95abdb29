/*
 * Static lookup tables for five heroes, keyed by hero id strings. One dictionary holds eleven
 * HeroItem rows per hero. Two dictionaries hold the same skill numbers with either Vietnamese or
 * English names and descriptions. HeroDictionary returns its table as it stands, while
 * HeroSkillPropertyDictionary picks a skill table from GameStatic.m_CountryCode each time it is
 * read. All tables are built once by static initializers and handed out by reference, so every
 * caller shares them.
 */
using System.Collections.Generic;

/// <summary>
/// Every table has exactly the keys 90001, 90002, 90003, 90005 and 90007, so one id works for the
/// level rows and the skills alike. Any other id is in none of them, and an indexer lookup with it
/// throws KeyNotFoundException.
/// </summary>
public class DataHero
{
    #region HeroDictionary

    /// <summary>
    /// Each hero has eleven HeroItem rows whose first argument runs 0 to 10 in order, so a row's
    /// list index equals that argument. Rows 0 and 1 differ only in their first two arguments. From
    /// row 1 on, the third to sixth arguments rise by a fixed step per row, and the last four never
    /// change. For example, 90001's row 7 has 1500 + 6 * 250 = 3000 as its third argument and 60 +
    /// 6 * 12 = 132 as its fourth. The second argument runs 20, 30, 45, 60, 80, 100, 130, 160, 200
    /// over rows 1 to 9 for every hero and is 0 at row 10.
    /// </summary>
    static Dictionary <string, List<HeroItem>> heroDictionary = new Dictionary <string, List<HeroItem>>() {
        {"90001", new List<HeroItem>() {
          new HeroItem(0, 0, 1500, 60, 90, 15, 1f, 100f, 60f, 60f),
          new HeroItem(1, 20, 1500, 60, 90, 15, 1f, 100f, 60f, 60f),
          new HeroItem(2, 30, 1750, 72, 102, 17, 1f, 100f, 60f, 60f),
          new HeroItem(3, 45, 2000, 84, 114, 19, 1f, 100f, 60f, 60f),
          new HeroItem(4, 60, 2250, 96, 126, 21, 1f, 100f, 60f, 60f),
          new HeroItem(5, 80, 2500, 108, 138, 23, 1f, 100f, 60f, 60f),
          new HeroItem(6, 100, 2750, 120, 150, 25, 1f, 100f, 60f, 60f),
          new HeroItem(7, 130, 3000, 132, 162, 27, 1f, 100f, 60f, 60f),
          new HeroItem(8, 160, 3250, 144, 174, 29, 1f, 100f, 60f, 60f),
          new HeroItem(9, 200, 3500, 156, 186, 31, 1f, 100f, 60f, 60f),
          new HeroItem(10, 0, 3750, 168, 198, 33, 1f, 100f, 60f, 60f)}},
        {"90005", new List<HeroItem>() {
          new HeroItem(0, 150, 1100, 70, 110, 8, 0.9f, 95f, 70f, 200f),
          new HeroItem(1, 20, 1100, 70, 110, 8, 0.9f, 95f, 70f, 200f),
          new HeroItem(2, 30, 1280, 84, 124, 9, 0.9f, 95f, 70f, 200f),
          new HeroItem(3, 45, 1460, 98, 138, 10, 0.9f, 95f, 70f, 200f),
          new HeroItem(4, 60, 1640, 112, 152, 11, 0.9f, 95f, 70f, 200f),
          new HeroItem(5, 80, 1820, 126, 166, 12, 0.9f, 95f, 70f, 200f),
          new HeroItem(6, 100, 2000, 140, 180, 13, 0.9f, 95f, 70f, 200f),
          new HeroItem(7, 130, 2180, 154, 194, 14, 0.9f, 95f, 70f, 200f),
          new HeroItem(8, 160, 2360, 168, 208, 15, 0.9f, 95f, 70f, 200f),
          new HeroItem(9, 200, 2540, 182, 222, 16, 0.9f, 95f, 70f, 200f),
          new HeroItem(10, 0, 2720, 196, 236, 17, 0.9f, 95f, 70f, 200f)}},
        {"90003", new List<HeroItem>() {
          new HeroItem(0, 300, 1700, 80, 120, 12, 1.1f, 105f, 55f, 60f),
          new HeroItem(1, 20, 1700, 80, 120, 12, 1.1f, 105f, 55f, 60f),
          new HeroItem(2, 30, 1980, 95, 135, 14, 1.1f, 105f, 55f, 60f),
          new HeroItem(3, 45, 2260, 110, 150, 16, 1.1f, 105f, 55f, 60f),
          new HeroItem(4, 60, 2540, 125, 165, 18, 1.1f, 105f, 55f, 60f),
          new HeroItem(5, 80, 2820, 140, 180, 20, 1.1f, 105f, 55f, 60f),
          new HeroItem(6, 100, 3100, 155, 195, 22, 1.1f, 105f, 55f, 60f),
          new HeroItem(7, 130, 3380, 170, 210, 24, 1.1f, 105f, 55f, 60f),
          new HeroItem(8, 160, 3660, 185, 225, 26, 1.1f, 105f, 55f, 60f),
          new HeroItem(9, 200, 3940, 200, 240, 28, 1.1f, 105f, 55f, 60f),
          new HeroItem(10, 0, 4220, 215, 255, 30, 1.1f, 105f, 55f, 60f)}},
        {"90002", new List<HeroItem>() {
          new HeroItem(0, 500, 1000, 65, 100, 7, 1.2f, 110f, 50f, 220f),
          new HeroItem(1, 20, 1000, 65, 100, 7, 1.2f, 110f, 50f, 220f),
          new HeroItem(2, 30, 1170, 78, 113, 8, 1.2f, 110f, 50f, 220f),
          new HeroItem(3, 45, 1340, 91, 126, 9, 1.2f, 110f, 50f, 220f),
          new HeroItem(4, 60, 1510, 104, 139, 10, 1.2f, 110f, 50f, 220f),
          new HeroItem(5, 80, 1680, 117, 152, 11, 1.2f, 110f, 50f, 220f),
          new HeroItem(6, 100, 1850, 130, 165, 12, 1.2f, 110f, 50f, 220f),
          new HeroItem(7, 130, 2020, 143, 178, 13, 1.2f, 110f, 50f, 220f),
          new HeroItem(8, 160, 2190, 156, 191, 14, 1.2f, 110f, 50f, 220f),
          new HeroItem(9, 200, 2360, 169, 204, 15, 1.2f, 110f, 50f, 220f),
          new HeroItem(10, 0, 2530, 182, 217, 16, 1.2f, 110f, 50f, 220f)}},
        {"90007", new List<HeroItem>() {
          new HeroItem(0, 800, 2000, 90, 130, 18, 1f, 100f, 65f, 70f),
          new HeroItem(1, 20, 2000, 90, 130, 18, 1f, 100f, 65f, 70f),
          new HeroItem(2, 30, 2300, 106, 146, 20, 1f, 100f, 65f, 70f),
          new HeroItem(3, 45, 2600, 122, 162, 22, 1f, 100f, 65f, 70f),
          new HeroItem(4, 60, 2900, 138, 178, 24, 1f, 100f, 65f, 70f),
          new HeroItem(5, 80, 3200, 154, 194, 26, 1f, 100f, 65f, 70f),
          new HeroItem(6, 100, 3500, 170, 210, 28, 1f, 100f, 65f, 70f),
          new HeroItem(7, 130, 3800, 186, 226, 30, 1f, 100f, 65f, 70f),
          new HeroItem(8, 160, 4100, 202, 242, 32, 1f, 100f, 65f, 70f),
          new HeroItem(9, 200, 4400, 218, 258, 34, 1f, 100f, 65f, 70f),
          new HeroItem(10, 0, 4700, 234, 274, 36, 1f, 100f, 65f, 70f)}},
    };

    /// <summary>
    /// Returns the static dictionary itself, not a copy. Adding, removing or changing rows through
    /// it changes the table for every later reader in the process.
    /// </summary>
    public static Dictionary <string, List<HeroItem>> HeroDictionary {
        get {
            // The per-row steps from row 1 to row 10 are: 90001 adds 250 to the third argument, 12
            // to the fourth and fifth, and 2 to the sixth. 90005 adds 180, 14 and 1; 90003 adds
            // 280, 15 and 2; 90002 adds 170, 13 and 1; 90007 adds 300, 16 and 2. The gap between
            // the fifth and fourth arguments stays 30, 40, 40, 35 and 40 respectively. Row 0's
            // second argument is 0, 150, 300, 500 and 800 in that same hero order.
            return heroDictionary;
        }
    }

    #endregion

    #region HeroSkillProperty

    /// <summary>
    /// Each hero maps to four skill arrays, and each array has four HeroSkillProperty entries whose
    /// numbers rise from first to last. An entry sets only the fields its skill uses, so every
    /// other field keeps whatever HeroSkillProperty gives it by default. Holy Strike, Flame Strike,
    /// Earthshock and Dragon Fire all share damage 150, 200, 260, 330 and time_stun 1, 1, 2, 2.
    /// Warcraft's stun runs 1, 2, 2, 3, and Phantom's summon_phantom runs 1, 1, 2, 2 with
    /// time_action 8, 10, 12, 15.
    /// </summary>
    static Dictionary <string, List<HeroSkillProperty[]>> heroSkillProperties_VN = new Dictionary <string, List<HeroSkillProperty[]>>() {
        {"90001", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Thánh Kích", desc = "Đánh một kẻ địch gây {0} sát thương và làm choáng {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Thánh Kích", desc = "Đánh một kẻ địch gây {0} sát thương và làm choáng {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Thánh Kích", desc = "Đánh một kẻ địch gây {0} sát thương và làm choáng {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Thánh Kích", desc = "Đánh một kẻ địch gây {0} sát thương và làm choáng {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Khiên Thần", desc = "Trong {2}s, có {1}% cơ hội phản lại {0} sát thương cho kẻ tấn công.", refect_damage = 30, percentage_chance_refect = 20, time_action = 6 },
            new HeroSkillProperty { name = "Khiên Thần", desc = "Trong {2}s, có {1}% cơ hội phản lại {0} sát thương cho kẻ tấn công.", refect_damage = 45, percentage_chance_refect = 25, time_action = 7 },
            new HeroSkillProperty { name = "Khiên Thần", desc = "Trong {2}s, có {1}% cơ hội phản lại {0} sát thương cho kẻ tấn công.", refect_damage = 60, percentage_chance_refect = 30, time_action = 8 },
            new HeroSkillProperty { name = "Khiên Thần", desc = "Trong {2}s, có {1}% cơ hội phản lại {0} sát thương cho kẻ tấn công.", refect_damage = 80, percentage_chance_refect = 35, time_action = 10 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Ánh Sáng Thánh", desc = "Gây {0} sát thương cho kẻ địch xung quanh và hồi {1} máu.", damage = 100, hp_increase = 150 },
            new HeroSkillProperty { name = "Ánh Sáng Thánh", desc = "Gây {0} sát thương cho kẻ địch xung quanh và hồi {1} máu.", damage = 140, hp_increase = 200 },
            new HeroSkillProperty { name = "Ánh Sáng Thánh", desc = "Gây {0} sát thương cho kẻ địch xung quanh và hồi {1} máu.", damage = 180, hp_increase = 260 },
            new HeroSkillProperty { name = "Ánh Sáng Thánh", desc = "Gây {0} sát thương cho kẻ địch xung quanh và hồi {1} máu.", damage = 230, hp_increase = 330 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Hộ Vệ", desc = "Giảm {0}% sát thương nhận vào trong {1}s.", damage_decrease = 20, time_action = 5 },
            new HeroSkillProperty { name = "Hộ Vệ", desc = "Giảm {0}% sát thương nhận vào trong {1}s.", damage_decrease = 25, time_action = 6 },
            new HeroSkillProperty { name = "Hộ Vệ", desc = "Giảm {0}% sát thương nhận vào trong {1}s.", damage_decrease = 30, time_action = 7 },
            new HeroSkillProperty { name = "Hộ Vệ", desc = "Giảm {0}% sát thương nhận vào trong {1}s.", damage_decrease = 40, time_action = 8 }}}},
        {"90005", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Cầu Lửa", desc = "Ném {0} quả cầu lửa, mỗi quả gây {1} sát thương.", fire_ball = 3, damage = 90 },
            new HeroSkillProperty { name = "Cầu Lửa", desc = "Ném {0} quả cầu lửa, mỗi quả gây {1} sát thương.", fire_ball = 4, damage = 110 },
            new HeroSkillProperty { name = "Cầu Lửa", desc = "Ném {0} quả cầu lửa, mỗi quả gây {1} sát thương.", fire_ball = 5, damage = 140 },
            new HeroSkillProperty { name = "Cầu Lửa", desc = "Ném {0} quả cầu lửa, mỗi quả gây {1} sát thương.", fire_ball = 6, damage = 170 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Hỏa Kích", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Hỏa Kích", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Hỏa Kích", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Hỏa Kích", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Cột Lửa", desc = "Tạo cột lửa gây {0} sát thương.", damage = 200 },
            new HeroSkillProperty { name = "Cột Lửa", desc = "Tạo cột lửa gây {0} sát thương.", damage = 260 },
            new HeroSkillProperty { name = "Cột Lửa", desc = "Tạo cột lửa gây {0} sát thương.", damage = 330 },
            new HeroSkillProperty { name = "Cột Lửa", desc = "Tạo cột lửa gây {0} sát thương.", damage = 400 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Thú Lửa", desc = "Gây {0} sát thương, làm choáng {1}s và gọi thú lửa có {2} máu, tấn công {3}-{4}.", damage = 250, time_stun = 1, warcraft_hp = 800, warcraft_atk_min = 40, warcraft_atk_max = 60 },
            new HeroSkillProperty { name = "Thú Lửa", desc = "Gây {0} sát thương, làm choáng {1}s và gọi thú lửa có {2} máu, tấn công {3}-{4}.", damage = 320, time_stun = 2, warcraft_hp = 1000, warcraft_atk_min = 55, warcraft_atk_max = 80 },
            new HeroSkillProperty { name = "Thú Lửa", desc = "Gây {0} sát thương, làm choáng {1}s và gọi thú lửa có {2} máu, tấn công {3}-{4}.", damage = 400, time_stun = 2, warcraft_hp = 1300, warcraft_atk_min = 70, warcraft_atk_max = 100 },
            new HeroSkillProperty { name = "Thú Lửa", desc = "Gây {0} sát thương, làm choáng {1}s và gọi thú lửa có {2} máu, tấn công {3}-{4}.", damage = 500, time_stun = 3, warcraft_hp = 1600, warcraft_atk_min = 90, warcraft_atk_max = 130 }}}},
        {"90003", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Chém Xoáy", desc = "Gây {0} sát thương và làm chậm kẻ địch {1}%.", damage = 120, effect_slow = 20 },
            new HeroSkillProperty { name = "Chém Xoáy", desc = "Gây {0} sát thương và làm chậm kẻ địch {1}%.", damage = 160, effect_slow = 25 },
            new HeroSkillProperty { name = "Chém Xoáy", desc = "Gây {0} sát thương và làm chậm kẻ địch {1}%.", damage = 210, effect_slow = 30 },
            new HeroSkillProperty { name = "Chém Xoáy", desc = "Gây {0} sát thương và làm chậm kẻ địch {1}%.", damage = 270, effect_slow = 35 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Địa Chấn", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Địa Chấn", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Địa Chấn", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Địa Chấn", desc = "Gây {0} sát thương và làm choáng kẻ địch {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Lốc Xoáy", desc = "Gây {0} sát thương xung quanh trong {1}s.", damage = 60, time_action = 3 },
            new HeroSkillProperty { name = "Lốc Xoáy", desc = "Gây {0} sát thương xung quanh trong {1}s.", damage = 80, time_action = 4 },
            new HeroSkillProperty { name = "Lốc Xoáy", desc = "Gây {0} sát thương xung quanh trong {1}s.", damage = 100, time_action = 5 },
            new HeroSkillProperty { name = "Lốc Xoáy", desc = "Gây {0} sát thương xung quanh trong {1}s.", damage = 130, time_action = 6 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Cuồng Nộ", desc = "Tăng {0}% sát thương, {1}% tốc độ đánh và {2}% phòng thủ.", percentage_damage = 20, percentage_speed = 10, percentage_defense = 10, time_action = 6 },
            new HeroSkillProperty { name = "Cuồng Nộ", desc = "Tăng {0}% sát thương, {1}% tốc độ đánh và {2}% phòng thủ.", percentage_damage = 30, percentage_speed = 15, percentage_defense = 15, time_action = 7 },
            new HeroSkillProperty { name = "Cuồng Nộ", desc = "Tăng {0}% sát thương, {1}% tốc độ đánh và {2}% phòng thủ.", percentage_damage = 40, percentage_speed = 20, percentage_defense = 20, time_action = 8 },
            new HeroSkillProperty { name = "Cuồng Nộ", desc = "Tăng {0}% sát thương, {1}% tốc độ đánh và {2}% phòng thủ.", percentage_damage = 50, percentage_speed = 25, percentage_defense = 25, time_action = 10 }}}},
        {"90002", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Mưa Tên", desc = "Bắn {0} mũi tên, mỗi mũi gây {1} sát thương.", number_arrow = 3, damage = 80 },
            new HeroSkillProperty { name = "Mưa Tên", desc = "Bắn {0} mũi tên, mỗi mũi gây {1} sát thương.", number_arrow = 4, damage = 100 },
            new HeroSkillProperty { name = "Mưa Tên", desc = "Bắn {0} mũi tên, mỗi mũi gây {1} sát thương.", number_arrow = 5, damage = 120 },
            new HeroSkillProperty { name = "Mưa Tên", desc = "Bắn {0} mũi tên, mỗi mũi gây {1} sát thương.", number_arrow = 6, damage = 150 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Tập Trung", desc = "Tăng {0}% tốc độ đánh trong {1}s.", percentage_atk_speed = 20, time_action = 5 },
            new HeroSkillProperty { name = "Tập Trung", desc = "Tăng {0}% tốc độ đánh trong {1}s.", percentage_atk_speed = 30, time_action = 6 },
            new HeroSkillProperty { name = "Tập Trung", desc = "Tăng {0}% tốc độ đánh trong {1}s.", percentage_atk_speed = 40, time_action = 7 },
            new HeroSkillProperty { name = "Tập Trung", desc = "Tăng {0}% tốc độ đánh trong {1}s.", percentage_atk_speed = 50, time_action = 8 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Phát Bắn Mạnh", desc = "Gây {0} sát thương cho kẻ địch xung quanh.", damage = 200 },
            new HeroSkillProperty { name = "Phát Bắn Mạnh", desc = "Gây {0} sát thương cho kẻ địch xung quanh.", damage = 260 },
            new HeroSkillProperty { name = "Phát Bắn Mạnh", desc = "Gây {0} sát thương cho kẻ địch xung quanh.", damage = 330 },
            new HeroSkillProperty { name = "Phát Bắn Mạnh", desc = "Gây {0} sát thương cho kẻ địch xung quanh.", damage = 400 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Ảo Ảnh", desc = "Triệu hồi {0} cung thủ ảo ảnh trong {1}s.", summon_phantom = 1, time_action = 8 },
            new HeroSkillProperty { name = "Ảo Ảnh", desc = "Triệu hồi {0} cung thủ ảo ảnh trong {1}s.", summon_phantom = 1, time_action = 10 },
            new HeroSkillProperty { name = "Ảo Ảnh", desc = "Triệu hồi {0} cung thủ ảo ảnh trong {1}s.", summon_phantom = 2, time_action = 12 },
            new HeroSkillProperty { name = "Ảo Ảnh", desc = "Triệu hồi {0} cung thủ ảo ảnh trong {1}s.", summon_phantom = 2, time_action = 15 }}}},
        {"90007", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Lửa Rồng", desc = "Phun lửa gây {0} sát thương, làm choáng {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Lửa Rồng", desc = "Phun lửa gây {0} sát thương, làm choáng {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Lửa Rồng", desc = "Phun lửa gây {0} sát thương, làm choáng {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Lửa Rồng", desc = "Phun lửa gây {0} sát thương, làm choáng {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Hơi Thở Băng", desc = "Phun băng gây {0} sát thương.", damage = 180 },
            new HeroSkillProperty { name = "Hơi Thở Băng", desc = "Phun băng gây {0} sát thương.", damage = 240 },
            new HeroSkillProperty { name = "Hơi Thở Băng", desc = "Phun băng gây {0} sát thương.", damage = 300 },
            new HeroSkillProperty { name = "Hơi Thở Băng", desc = "Phun băng gây {0} sát thương.", damage = 380 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Vảy Rồng", desc = "Tăng {0}% tốc độ đánh và {1}% phòng thủ.", percentage_atk_speed = 15, percentage_defense = 20, time_action = 6 },
            new HeroSkillProperty { name = "Vảy Rồng", desc = "Tăng {0}% tốc độ đánh và {1}% phòng thủ.", percentage_atk_speed = 20, percentage_defense = 30, time_action = 7 },
            new HeroSkillProperty { name = "Vảy Rồng", desc = "Tăng {0}% tốc độ đánh và {1}% phòng thủ.", percentage_atk_speed = 25, percentage_defense = 40, time_action = 8 },
            new HeroSkillProperty { name = "Vảy Rồng", desc = "Tăng {0}% tốc độ đánh và {1}% phòng thủ.", percentage_atk_speed = 30, percentage_defense = 50, time_action = 10 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Hóa Rồng", desc = "Gọi rồng có tấn công {0}-{1} và {2} máu.", dragon_atk_min = 60, dragon_atk_max = 90, dragon_hp = 1200 },
            new HeroSkillProperty { name = "Hóa Rồng", desc = "Gọi rồng có tấn công {0}-{1} và {2} máu.", dragon_atk_min = 80, dragon_atk_max = 120, dragon_hp = 1500 },
            new HeroSkillProperty { name = "Hóa Rồng", desc = "Gọi rồng có tấn công {0}-{1} và {2} máu.", dragon_atk_min = 100, dragon_atk_max = 150, dragon_hp = 1900 },
            new HeroSkillProperty { name = "Hóa Rồng", desc = "Gọi rồng có tấn công {0}-{1} và {2} máu.", dragon_atk_min = 130, dragon_atk_max = 190, dragon_hp = 2400 }}}},
    };

    /// <summary>
    /// This table has the same hero keys, skill order and numbers as the Vietnamese table, entry
    /// for entry; only name and desc differ. A value changed in one table must also be changed in
    /// the other, or the two languages would disagree. Each desc is a composite format string whose
    /// placeholders keep the same indices in both languages, so one argument list formats either
    /// text. Divine Shield starts with {2} in both, and Warcraft runs {0} to {4}. Formatting one
    /// with fewer arguments than its highest placeholder plus one makes String.Format throw
    /// FormatException.
    /// </summary>
    static Dictionary <string, List<HeroSkillProperty[]>> heroSkillProperties_EN = new Dictionary <string, List<HeroSkillProperty[]>>() {
        {"90001", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Holy Strike", desc = "Strike an enemy for {0} damage and stun it for {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Holy Strike", desc = "Strike an enemy for {0} damage and stun it for {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Holy Strike", desc = "Strike an enemy for {0} damage and stun it for {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Holy Strike", desc = "Strike an enemy for {0} damage and stun it for {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Divine Shield", desc = "For {2}s, {1}% chance to reflect {0} damage to the attacker.", refect_damage = 30, percentage_chance_refect = 20, time_action = 6 },
            new HeroSkillProperty { name = "Divine Shield", desc = "For {2}s, {1}% chance to reflect {0} damage to the attacker.", refect_damage = 45, percentage_chance_refect = 25, time_action = 7 },
            new HeroSkillProperty { name = "Divine Shield", desc = "For {2}s, {1}% chance to reflect {0} damage to the attacker.", refect_damage = 60, percentage_chance_refect = 30, time_action = 8 },
            new HeroSkillProperty { name = "Divine Shield", desc = "For {2}s, {1}% chance to reflect {0} damage to the attacker.", refect_damage = 80, percentage_chance_refect = 35, time_action = 10 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Holy Light", desc = "Deal {0} damage to enemies around and heal {1} HP.", damage = 100, hp_increase = 150 },
            new HeroSkillProperty { name = "Holy Light", desc = "Deal {0} damage to enemies around and heal {1} HP.", damage = 140, hp_increase = 200 },
            new HeroSkillProperty { name = "Holy Light", desc = "Deal {0} damage to enemies around and heal {1} HP.", damage = 180, hp_increase = 260 },
            new HeroSkillProperty { name = "Holy Light", desc = "Deal {0} damage to enemies around and heal {1} HP.", damage = 230, hp_increase = 330 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Guardian", desc = "Take {0}% less damage for {1}s.", damage_decrease = 20, time_action = 5 },
            new HeroSkillProperty { name = "Guardian", desc = "Take {0}% less damage for {1}s.", damage_decrease = 25, time_action = 6 },
            new HeroSkillProperty { name = "Guardian", desc = "Take {0}% less damage for {1}s.", damage_decrease = 30, time_action = 7 },
            new HeroSkillProperty { name = "Guardian", desc = "Take {0}% less damage for {1}s.", damage_decrease = 40, time_action = 8 }}}},
        {"90005", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Fire Balls", desc = "Throw {0} fire balls, each dealing {1} damage.", fire_ball = 3, damage = 90 },
            new HeroSkillProperty { name = "Fire Balls", desc = "Throw {0} fire balls, each dealing {1} damage.", fire_ball = 4, damage = 110 },
            new HeroSkillProperty { name = "Fire Balls", desc = "Throw {0} fire balls, each dealing {1} damage.", fire_ball = 5, damage = 140 },
            new HeroSkillProperty { name = "Fire Balls", desc = "Throw {0} fire balls, each dealing {1} damage.", fire_ball = 6, damage = 170 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Flame Strike", desc = "Deal {0} damage and stun the enemy for {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Flame Strike", desc = "Deal {0} damage and stun the enemy for {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Flame Strike", desc = "Deal {0} damage and stun the enemy for {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Flame Strike", desc = "Deal {0} damage and stun the enemy for {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Fire Pillar", desc = "Raise a fire pillar that deals {0} damage.", damage = 200 },
            new HeroSkillProperty { name = "Fire Pillar", desc = "Raise a fire pillar that deals {0} damage.", damage = 260 },
            new HeroSkillProperty { name = "Fire Pillar", desc = "Raise a fire pillar that deals {0} damage.", damage = 330 },
            new HeroSkillProperty { name = "Fire Pillar", desc = "Raise a fire pillar that deals {0} damage.", damage = 400 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Warcraft", desc = "Deal {0} damage, stun {1}s and call a fire beast with {2} HP and {3}-{4} attack.", damage = 250, time_stun = 1, warcraft_hp = 800, warcraft_atk_min = 40, warcraft_atk_max = 60 },
            new HeroSkillProperty { name = "Warcraft", desc = "Deal {0} damage, stun {1}s and call a fire beast with {2} HP and {3}-{4} attack.", damage = 320, time_stun = 2, warcraft_hp = 1000, warcraft_atk_min = 55, warcraft_atk_max = 80 },
            new HeroSkillProperty { name = "Warcraft", desc = "Deal {0} damage, stun {1}s and call a fire beast with {2} HP and {3}-{4} attack.", damage = 400, time_stun = 2, warcraft_hp = 1300, warcraft_atk_min = 70, warcraft_atk_max = 100 },
            new HeroSkillProperty { name = "Warcraft", desc = "Deal {0} damage, stun {1}s and call a fire beast with {2} HP and {3}-{4} attack.", damage = 500, time_stun = 3, warcraft_hp = 1600, warcraft_atk_min = 90, warcraft_atk_max = 130 }}}},
        {"90003", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Cleave", desc = "Deal {0} damage and slow the enemy by {1}%.", damage = 120, effect_slow = 20 },
            new HeroSkillProperty { name = "Cleave", desc = "Deal {0} damage and slow the enemy by {1}%.", damage = 160, effect_slow = 25 },
            new HeroSkillProperty { name = "Cleave", desc = "Deal {0} damage and slow the enemy by {1}%.", damage = 210, effect_slow = 30 },
            new HeroSkillProperty { name = "Cleave", desc = "Deal {0} damage and slow the enemy by {1}%.", damage = 270, effect_slow = 35 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Earthshock", desc = "Deal {0} damage and stun the enemies for {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Earthshock", desc = "Deal {0} damage and stun the enemies for {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Earthshock", desc = "Deal {0} damage and stun the enemies for {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Earthshock", desc = "Deal {0} damage and stun the enemies for {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Whirlwind", desc = "Deal {0} damage around for {1}s.", damage = 60, time_action = 3 },
            new HeroSkillProperty { name = "Whirlwind", desc = "Deal {0} damage around for {1}s.", damage = 80, time_action = 4 },
            new HeroSkillProperty { name = "Whirlwind", desc = "Deal {0} damage around for {1}s.", damage = 100, time_action = 5 },
            new HeroSkillProperty { name = "Whirlwind", desc = "Deal {0} damage around for {1}s.", damage = 130, time_action = 6 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Berserk", desc = "Gain {0}% damage, {1}% attack speed and {2}% defense.", percentage_damage = 20, percentage_speed = 10, percentage_defense = 10, time_action = 6 },
            new HeroSkillProperty { name = "Berserk", desc = "Gain {0}% damage, {1}% attack speed and {2}% defense.", percentage_damage = 30, percentage_speed = 15, percentage_defense = 15, time_action = 7 },
            new HeroSkillProperty { name = "Berserk", desc = "Gain {0}% damage, {1}% attack speed and {2}% defense.", percentage_damage = 40, percentage_speed = 20, percentage_defense = 20, time_action = 8 },
            new HeroSkillProperty { name = "Berserk", desc = "Gain {0}% damage, {1}% attack speed and {2}% defense.", percentage_damage = 50, percentage_speed = 25, percentage_defense = 25, time_action = 10 }}}},
        {"90002", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Arrow Rain", desc = "Shoot {0} arrows, each dealing {1} damage.", number_arrow = 3, damage = 80 },
            new HeroSkillProperty { name = "Arrow Rain", desc = "Shoot {0} arrows, each dealing {1} damage.", number_arrow = 4, damage = 100 },
            new HeroSkillProperty { name = "Arrow Rain", desc = "Shoot {0} arrows, each dealing {1} damage.", number_arrow = 5, damage = 120 },
            new HeroSkillProperty { name = "Arrow Rain", desc = "Shoot {0} arrows, each dealing {1} damage.", number_arrow = 6, damage = 150 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Focus Fire", desc = "Attack {0}% faster for {1}s.", percentage_atk_speed = 20, time_action = 5 },
            new HeroSkillProperty { name = "Focus Fire", desc = "Attack {0}% faster for {1}s.", percentage_atk_speed = 30, time_action = 6 },
            new HeroSkillProperty { name = "Focus Fire", desc = "Attack {0}% faster for {1}s.", percentage_atk_speed = 40, time_action = 7 },
            new HeroSkillProperty { name = "Focus Fire", desc = "Attack {0}% faster for {1}s.", percentage_atk_speed = 50, time_action = 8 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Powershot", desc = "Deal {0} damage to the enemies around.", damage = 200 },
            new HeroSkillProperty { name = "Powershot", desc = "Deal {0} damage to the enemies around.", damage = 260 },
            new HeroSkillProperty { name = "Powershot", desc = "Deal {0} damage to the enemies around.", damage = 330 },
            new HeroSkillProperty { name = "Powershot", desc = "Deal {0} damage to the enemies around.", damage = 400 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Phantom", desc = "Summon {0} phantom archer(s) for {1}s.", summon_phantom = 1, time_action = 8 },
            new HeroSkillProperty { name = "Phantom", desc = "Summon {0} phantom archer(s) for {1}s.", summon_phantom = 1, time_action = 10 },
            new HeroSkillProperty { name = "Phantom", desc = "Summon {0} phantom archer(s) for {1}s.", summon_phantom = 2, time_action = 12 },
            new HeroSkillProperty { name = "Phantom", desc = "Summon {0} phantom archer(s) for {1}s.", summon_phantom = 2, time_action = 15 }}}},
        {"90007", new List<HeroSkillProperty[]>() {
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Dragon Fire", desc = "Breathe fire for {0} damage, stunning for {1}s.", damage = 150, time_stun = 1 },
            new HeroSkillProperty { name = "Dragon Fire", desc = "Breathe fire for {0} damage, stunning for {1}s.", damage = 200, time_stun = 1 },
            new HeroSkillProperty { name = "Dragon Fire", desc = "Breathe fire for {0} damage, stunning for {1}s.", damage = 260, time_stun = 2 },
            new HeroSkillProperty { name = "Dragon Fire", desc = "Breathe fire for {0} damage, stunning for {1}s.", damage = 330, time_stun = 2 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Ice Breath", desc = "Breathe ice for {0} damage.", damage = 180 },
            new HeroSkillProperty { name = "Ice Breath", desc = "Breathe ice for {0} damage.", damage = 240 },
            new HeroSkillProperty { name = "Ice Breath", desc = "Breathe ice for {0} damage.", damage = 300 },
            new HeroSkillProperty { name = "Ice Breath", desc = "Breathe ice for {0} damage.", damage = 380 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Dragon Scale", desc = "Gain {0}% attack speed and {1}% defense.", percentage_atk_speed = 15, percentage_defense = 20, time_action = 6 },
            new HeroSkillProperty { name = "Dragon Scale", desc = "Gain {0}% attack speed and {1}% defense.", percentage_atk_speed = 20, percentage_defense = 30, time_action = 7 },
            new HeroSkillProperty { name = "Dragon Scale", desc = "Gain {0}% attack speed and {1}% defense.", percentage_atk_speed = 25, percentage_defense = 40, time_action = 8 },
            new HeroSkillProperty { name = "Dragon Scale", desc = "Gain {0}% attack speed and {1}% defense.", percentage_atk_speed = 30, percentage_defense = 50, time_action = 10 }},
          new HeroSkillProperty[] {
            new HeroSkillProperty { name = "Dragon Form", desc = "Call a dragon with {0}-{1} attack and {2} HP.", dragon_atk_min = 60, dragon_atk_max = 90, dragon_hp = 1200 },
            new HeroSkillProperty { name = "Dragon Form", desc = "Call a dragon with {0}-{1} attack and {2} HP.", dragon_atk_min = 80, dragon_atk_max = 120, dragon_hp = 1500 },
            new HeroSkillProperty { name = "Dragon Form", desc = "Call a dragon with {0}-{1} attack and {2} HP.", dragon_atk_min = 100, dragon_atk_max = 150, dragon_hp = 1900 },
            new HeroSkillProperty { name = "Dragon Form", desc = "Call a dragon with {0}-{1} attack and {2} HP.", dragon_atk_min = 130, dragon_atk_max = 190, dragon_hp = 2400 }}}},
    };

    /// <summary>
    /// Builds a new empty dictionary on every read, then swaps in the VN or EN table. Any other
    /// code falls through the switch and returns that empty, unshared dictionary, including null,
    /// lowercase "vn" or a code such as "US". On that result, an indexer lookup by hero id throws
    /// KeyNotFoundException and TryGetValue finds nothing.
    /// </summary>
    public static Dictionary <string, List<HeroSkillProperty[]>> HeroSkillPropertyDictionary {
        get {
            // The new dictionary is only the fallback; for VN and EN it is discarded at once.
            Dictionary <string, List<HeroSkillProperty[]>> hd = new Dictionary<string, List<HeroSkillProperty[]>> ();
            // The match is an exact, case-sensitive comparison on the whole code.
            switch (GameStatic.m_CountryCode) {
                case "VN":
                    {
                        // The shared static table itself is returned, so edits made through it
                        // remain for later reads.
                        hd = heroSkillProperties_VN;
                    }
                    break;
                case "EN":
                    {
                        // The English table follows the same sharing rule as the Vietnamese one.
                        hd = heroSkillProperties_EN;
                    }
                    break;
            }
            // The result is never null: it is either one of the two shared tables or an empty
            // fallback.
            return hd;
        }
    }

    #endregion
}
