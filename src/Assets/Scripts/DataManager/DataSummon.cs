/*
 * Holds fixed per-summon game data in static tables keyed by string IDs such as "61001". There is
 * one table of four-level SummonItem rows, plus story and skill-description tables in Vietnamese
 * and English. The story and description getters read GameStatic.m_CountryCode on every access.
 * They return the table for "VN" or "EN", or a new empty collection for any other value, so
 * switching language needs no rebuild. All tables are created once by the type's static field
 * initializers and handed out by reference, never copied, so every reader shares the same
 * instances. Key sets overlap only in part: two stat-table keys have no story or description.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Has no instance members; everything is reached through the static SummonDictionary, SummonStory
/// and SummonProperties properties. The dictionary fields use collection initializers, which call
/// Add, so a repeated key in any dictionary literal would throw while the type initializes. The
/// runtime would then report a TypeInitializationException on this and every later use of the
/// class.
/// </summary>
public class DataSummon
{
    #region SummonDictionary

    /// <summary>
    /// Maps each summon ID to four SummonItem rows whose first argument runs 0, 1, 2, 3, so list
    /// position and that argument agree. Under every key except 61016, rows 0 and 1 carry identical
    /// numbers; under 61016 the third argument climbs 750, 1000, 1250, 1500. The second argument is
    /// 100, 100, 200, 200 under keys 61001 to 61005 and 100 throughout the rest. Keys 61016 and
    /// 62005_1 exist only here and have no story or property entry.
    /// </summary>
    static Dictionary <string, List<SummonItem>> summonDictionary = new Dictionary <string, List<SummonItem>>() {
        {"61001", new List<SummonItem>() {
          new SummonItem(0, 100, 851, 37, 70, 8, 0.35f, 0.7f, 0.86f, 1.5f),
          new SummonItem(1, 100, 851, 37, 70, 8, 0.35f, 0.7f, 0.86f, 1.5f),
          new SummonItem(2, 200, 1069, 44, 83, 9, 0.35f, 0.7f, 0.86f, 1.5f),
          new SummonItem(3, 200, 1317, 51, 96, 10, 0.35f, 0.7f, 0.86f, 1.5f)}},
        {"61002", new List<SummonItem>() {
          new SummonItem(0, 100, 1103, 40, 81, 15, 0.4f, 0.8f, 0.98f, 1),
          new SummonItem(1, 100, 1103, 40, 81, 15, 0.4f, 0.8f, 0.98f, 1),
          new SummonItem(2, 200, 1421, 45, 92, 18, 0.4f, 0.8f, 0.98f, 1),
          new SummonItem(3, 200, 1789, 49, 103, 21, 0.4f, 0.8f, 0.98f, 1)}},
        {"61003", new List<SummonItem>() {
          new SummonItem(0, 100, 908, 54, 96, 5, 1.5f, 2f, 0.92f, 1.5f),
          new SummonItem(1, 100, 908, 54, 96, 5, 1.5f, 2f, 0.92f, 1.5f),
          new SummonItem(2, 200, 1109, 61, 112, 6, 1.5f, 2f, 0.92f, 1.5f),
          new SummonItem(3, 200, 1329, 68, 127, 7, 1.5f, 2f, 0.92f, 1.5f)}},
        {"61004", new List<SummonItem>() {
          new SummonItem(0, 100, 2346, 83, 125, 15, 0.5f, 1f, 1.22f, 1),
          new SummonItem(1, 100, 2346, 83, 125, 15, 0.5f, 1f, 1.22f, 1),
          new SummonItem(2, 200, 2860, 95, 144, 20, 0.5f, 1f, 1.22f, 1),
          new SummonItem(3, 200, 3438, 107, 164, 25, 0.5f, 1f, 1.22f, 1)}},
        {"61005", new List<SummonItem>() {
          new SummonItem(0, 100, 2686, 100, 154, 17, 0.5f, 1f, 1.38f, 1),
          new SummonItem(1, 100, 2686, 100, 154, 17, 0.5f, 1f, 1.38f, 1),
          new SummonItem(2, 200, 3308, 123, 175, 22, 0.5f, 1f, 1.38f, 1),
          new SummonItem(3, 200, 3994, 137, 188, 27, 0.5f, 1f, 1.38f, 1)}},
        {"62001", new List<SummonItem>() {
          new SummonItem(0, 100, 927, 18, 40, 5, 0.4f, 0.8f, 0.81f, 1),
          new SummonItem(1, 100, 927, 18, 40, 5, 0.4f, 0.8f, 0.81f, 1),
          new SummonItem(2, 100, 1027, 19, 42, 6, 0.4f, 0.8f, 0.81f, 1),
          new SummonItem(3, 100, 1133, 20, 46, 7, 0.4f, 0.8f, 0.81f, 1)}},
        {"62002", new List<SummonItem>() {
          new SummonItem(0, 100, 570, 27, 60, 3, 1.8f, 2.5f, 1.12f, 1),
          new SummonItem(1, 100, 570, 27, 60, 3, 1.8f, 2.5f, 1.12f, 1),
          new SummonItem(2, 100, 675, 30, 67, 4, 1.8f, 2.5f, 1.12f, 1),
          new SummonItem(3, 100, 789, 32, 74, 5, 1.8f, 2.5f, 1.12f, 1)}},
        {"62003", new List<SummonItem>() {
          new SummonItem(0, 100, 1066, 30, 74, 4, 1f, 2f, 1.09f, 1),
          new SummonItem(1, 100, 1066, 30, 74, 4, 1f, 2f, 1.09f, 1),
          new SummonItem(2, 100, 1231, 32, 77, 5, 1f, 2f, 1.09f, 1),
          new SummonItem(3, 100, 1407, 34, 83, 6, 1f, 2f, 1.09f, 1)}},
        {"62004", new List<SummonItem>() {
          new SummonItem(0, 100, 954, 41, 86, 5, 1.8f, 2.5f, 1.38f, 1),
          new SummonItem(1, 100, 954, 41, 86, 5, 1.8f, 2.5f, 1.38f, 1),
          new SummonItem(2, 100, 1230, 47, 100, 6, 1.8f, 2.5f, 1.38f, 1),
          new SummonItem(3, 100, 1650, 54, 119, 7, 1.8f, 2.5f, 1.38f, 1)}},
        {"62005", new List<SummonItem>() {
          new SummonItem(0, 100, 1728, 67, 117, 7, 0.5f, 1f, 1.27f, 1),
          new SummonItem(1, 100, 1728, 67, 117, 7, 0.5f, 1f, 1.27f, 1),
          new SummonItem(2, 100, 2145, 75, 133, 8, 0.5f, 1f, 1.27f, 1),
          new SummonItem(3, 100, 2769, 86, 154, 9, 0.5f, 1f, 1.27f, 1)}},
        {"62005_1", new List<SummonItem>() {
          new SummonItem(0, 100, 864, 33, 58, 3, 0.5f, 1f, 1.27f, 1),
          new SummonItem(1, 100, 864, 33, 58, 3, 0.5f, 1f, 1.27f, 1),
          new SummonItem(2, 100, 1072, 41, 71, 4, 0.5f, 1f, 1.27f, 1),
          new SummonItem(3, 100, 1385, 52, 85, 5, 0.5f, 1f, 1.27f, 1)}},
        {"61016", new List<SummonItem>() {
          new SummonItem(0, 100, 750, 35, 60, 3, 0.4f, 0.8f, 1.27f, 1.5f),
          new SummonItem(1, 100, 1000, 42, 73, 3, 0.4f, 0.8f, 1.27f, 1.5f),
          new SummonItem(2, 100, 1250, 52, 83, 4, 0.4f, 0.8f, 1.27f, 1.5f),
          new SummonItem(3, 100, 1500, 62, 93, 5, 0.4f, 0.8f, 1.27f, 1.5f)}},
    };

    /// <summary>
    /// Unlike the two getters below, it ignores the country code and always yields this one table.
    /// It returns the field itself, so an entry added, removed or replaced through it is seen by
    /// every later reader for the rest of the run.
    /// </summary>
    public static Dictionary <string, List<SummonItem>> SummonDictionary {
        get {
            // Looking up an absent ID with the indexer throws KeyNotFoundException, while
            // TryGetValue returns false. For example, "61006" fails either way, since no such key
            // is written above.
            return summonDictionary;
        }
    }

    #endregion

    #region SummonStory

    /// <summary>
    /// Vietnamese story entries, each built from a summon ID, a display name and a lore text. It
    /// holds ten entries, for 61001 to 61005 and then 62001 to 62005, in that order. Because this
    /// is a list and not a dictionary, finding one summon's story means scanning for the entry
    /// built with its ID.
    /// </summary>
    static List <SummonStoryItem> summonStory_VN = new List <SummonStoryItem>() {
      new SummonStoryItem("61001", "Búa Lùn", "Búa Lùn là một chiến binh mạnh mẽ, sự kết hợp hoàn hảo giữ tộc người lùn và con người. Tuy thuộc 2 chủng tộc khác nhau nhưng chúng có một mối quan hệ chặt chẽ. Ngay cả khi tộc người lùn bắt nguồn từ Bắc Âu nhưng họ vẫn có một lòng căm thù sâu sắc với Orc và lũ yêu tinh."),
      new SummonStoryItem("61002", "Chiến Thánh", "Chiến Thánh là một chiến binh ưu tú trong những chiến binh ưu tú nhất. Họ đạt đến 1 mức độ cuồng tín mới, thứ mà không có gì có thể lay chuyển được."),
      new SummonStoryItem("61003", "Kẻ Ám Sát", "Trong đế chế này có một lực lượng cực kỳ bí mật và nguy hiểm, họ được đào tạo đặc biệt để ám sát và loại bỏ các mục tiêu chiến lược. Ám sát mục tiêu thành công là nhiệm vụ duy nhất của họ bởi thất bại có nghĩa là CHẾT."),
      new SummonStoryItem("61004", "Kỵ Binh Hoàng Gia", "Để trở thành một Kỵ Binh Hoàng Gia, họ phải trải qua những năm dài khổ luyện và học tập. Độ thông thạo của họ thật không thể tưởng tượng được. Những kỵ binh ưu tú phải mài dũa và luyện tập cực nhọc để trờ thành Kỵ Binh Hoàng Gia."),
      new SummonStoryItem("61005", "Thiên Thần", "Là một thiên thần đầy lòng từ bi nhưng cũng là một chiến binh với sự hủy diệt tàn nhẫn. Hiện thân của công lý dể ngăn chặn dấu vết còn lại của thế lực bóng tối."),
      new SummonStoryItem("62001", "Chiến Binh Cây", "Theo truyền thuyết, thì Druid đã đánh thức những cây cổ thụ đang ngủ say hàng ngàn năm trước. Ẩn trong mình là một sức mạnh cổ đại tuyệt vời với sự đột biến về kích thước tạo lên một chiến binh bất khả xâm phạm."),
      new SummonStoryItem("62002", "Công chúa rừng xanh", "Là con gái của chúa tể rừng xanh, vì vậy mà cô ấy sở hữu những ma thuật cực kỳ khủng khiếp. Những ai tìm cách tiêu diệt cô ta đều cảm thấy mình thật nhỏ bé và cuối cùng sẽ trở thành nô lệ của cô ta!"),
      new SummonStoryItem("62003", "Thần rừng", "Những vị thần rừng cổ đại tin vào sức mạnh của thiên nhiên. Họ cho rằng sức mạnh của thiên nhiên là luật lệ cho toàn thế giới. Giữa sự sống và cái chết, tất cả mọi thứ đều có chu kỳ và trật tự. Khi họ muốn trở thành dạng thù hình của tự nhiên họ sẽ biến thành gấu và trở lên mạnh mẽ."),
      new SummonStoryItem("62004", "Nhà tiên tri rừng xanh", "Giống như Chiến Binh Cây, nhà tiên tri sinh ra tại một vương quốc yêu màu xanh và những khu rừng rậm rạp. Ông thường đi dạo trong rừng và xem xét các sinh vật ở đó, hoặc đơn giản là để cầu nguyện cho các sinh vật đó."),
      new SummonStoryItem("62005", "Thợ săn Quỷ", "Thợ săn Quỷ là một nhóm của yêu tinh quỷ không được chấp nhận bởi các chiến binh bóng tối. Họ là một lực lượng đen tối và có sự liên kết với bóng tối theo một cách riêng của họ nhưng cuối cùng họ chống lại cái ác.")
    };

    /// <summary>
    /// English story entries with the same ten IDs in the same order as the Vietnamese list.
    /// Position i therefore refers to the same summon in both lists, and an index held by a caller
    /// still points at the same summon after the language changes.
    /// </summary>
    static List <SummonStoryItem> summonStory_EN = new List <SummonStoryItem>() {
      new SummonStoryItem("61001", "The King of the Hills", "The king of the hills is a powerful warrior, dwarves and humans are different races of creatures, but the tightly linked dwarves of the legends originated in the Nordic mythology they orcs and goblins have deep hatred."),
      new SummonStoryItem("61002", "Holy Church", "The Holy Church is the elite of the elite. They have reached a new level of fanaticism towards faith, and they can obtain comfort and strength from unshakable convictions."),
      new SummonStoryItem("61003", "Assassin", "There is a secret and dangerous army in the empire, they have received special assassination training, can be extremely effective to clear the target, The success of the assassination goal is their only belief because failure means death."),
      new SummonStoryItem("61004", "Royal Knight", "To become a knight must go through years of long learning and training. It's hard to hone the extent of today is unimaginable, Knights need more training to become the Royal Knights."),
      new SummonStoryItem("61005", "Angel", "Blazing angel bold temperament though militant but full of compassion, for the evil booth holds absolute denial and relentless annihilation, is absolutely incarnate no justice a trace of darkness."),
      new SummonStoryItem("62001", "Tree Warrior", "According to legends Druid awakened the sleeping trees. These sleeping for thousands of years, a huge body of the body contains a powerful ancient power, an awesome force hidden in th source of the trees!"),
      new SummonStoryItem("62002", "Charm Witch", "As the goddess of the forest, the charm of witch has a powerfull thing to make all magic! Those who attempt to kill her enemies will find their own will become very fragile and ultimately become her slave!"),
      new SummonStoryItem("62003", "Druid", "These ancient druids believe in the god of nature, who believe that the power of nature is the law of the world. Life and death, all things cycle, is the law of order they seek. When they seek power from nature can be transformed into a huge ferocious bear."),
      new SummonStoryItem("62004", "Druid Prophet", "As the tree warrior to wake up, Druid Prophet naturally born in green country like those dense forests. He ofter wandered in the forest, watching the life of the kingdom, or maybe he just simply pray for their future."),
      new SummonStoryItem("62005", "Demon Hunter", "Demon hunter is group of wizardry community is not accepted by the dark warriors. They have established a contract on the dark power, to use their own way and evil confrontation in the end.")
    };

    /// <summary>
    /// Chooses the story list from GameStatic.m_CountryCode on every read, so a changed code takes
    /// effect on the next read without any reset step. A list reference obtained earlier keeps
    /// pointing at the previous language's list.
    /// </summary>
    public static List <SummonStoryItem> SummonStory {
        get {
            // Fallback result, kept only when the code matches neither case. It is created anew on
            // each such read, so the caller gets an empty list whose changes touch nothing shared.
            List <SummonStoryItem> l = new List<SummonStoryItem> ();
            // A string switch compares by exact, case-sensitive value. "vn", " VN" and a null code
            // match no case and fall through to the empty list. Example: "EN" yields the ten
            // English entries, while "US" yields zero entries.
            switch (GameStatic.m_CountryCode) {
                case "VN":
                    {
                        // Hands out the static Vietnamese list itself and drops the empty list
                        // made above. Any Add or Remove by a caller changes what every later VN
                        // read returns.
                        l = summonStory_VN;
                    }
                    break;
                case "EN":
                    {
                        // Same sharing rule as the VN case, applied to the English list.
                        l = summonStory_EN;
                    }
                    break;
            }
            // Never returns null, so callers can iterate the result without a null check. An
            // unsupported code shows up only as a list with zero entries.
            return l;
        }
    }

    #endregion

    #region SummonProperties

    /// <summary>
    /// Vietnamese skill descriptions per summon ID, with four SummonProperty entries per key whose
    /// first argument runs 0 to 3 like the stat table. Each entry pairs a composite format text
    /// with seven integers; the {n} slots are left unfilled here. The ^C and ^c sequences inside
    /// the texts are stored as written. Under 61001 the first integer goes 60, 60, 100, 140 while
    /// the second stays 50. Under 62003 all seven integers are zero at every level.
    /// </summary>
    static Dictionary <string, List <SummonProperty>> summonProperties_VN = new Dictionary <string, List <SummonProperty>>() {
        {"61001", new List<SummonProperty>() {
          new SummonProperty(0, "Tiếng Sấm: Đập mạnh xuống đất gây {0}(^C00ffffff+{1}^cffff) sát thương cho kẻ địch và làm chậm tốc độ di chuyển của chúng đi {2}%.", 60, 50, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Tiếng Sấm: Đập mạnh xuống đất gây {0}(^C00ffffff+{1}^cffff) sát thương cho kẻ địch và làm chậm tốc độ di chuyển của chúng đi {2}%.", 60, 50, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Tiếng Sấm: Đập mạnh xuống đất gây {0}(^C00ffffff+{1}^cffff) sát thương cho kẻ địch và làm chậm tốc độ di chuyển của chúng đi {2}%.", 100, 50, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Tiếng Sấm: Đập mạnh xuống đất gây {0}(^C00ffffff+{1}^cffff) sát thương cho kẻ địch và làm chậm tốc độ di chuyển của chúng đi {2}%.", 140, 50, 0, 0, 0, 0, 0)}},
        {"61002", new List<SummonProperty>() {
          new SummonProperty(0, "Khiên Chúa: Chúa sẽ ban cho chiến binh một lá chắn có thể ngăn chặn {0}(^C00ffffff+{1}^cffff) chấn thương.", 0, 0, 4, 0, 0, 0, 0),
          new SummonProperty(1, "Khiên Chúa: Chúa sẽ ban cho chiến binh một lá chắn có thể ngăn chặn {0}(^C00ffffff+{1}^cffff) chấn thương.", 0, 0, 4, 0, 0, 0, 0),
          new SummonProperty(2, "Khiên Chúa: Chúa sẽ ban cho chiến binh một lá chắn có thể ngăn chặn {0}(^C00ffffff+{1}^cffff) chấn thương.", 0, 0, 6, 0, 0, 0, 0),
          new SummonProperty(3, "Khiên Chúa: Chúa sẽ ban cho chiến binh một lá chắn có thể ngăn chặn {0}(^C00ffffff+{1}^cffff) chấn thương.", 0, 0, 8, 0, 0, 0, 0)}},
        {"61003", new List<SummonProperty>() {
          new SummonProperty(0, "Chí mạng: Lao đến tấn công nhanh một mục tiêu rồi quay trờ lại, gây {0} sát thương và có {1}% cơ hội tiêu diệt mục tiêu ngay tức khắc.", 150, 0, 0, 30, 0, 0, 0),
          new SummonProperty(1, "Chí mạng: Lao đến tấn công nhanh một mục tiêu rồi quay trờ lại, gây {0} sát thương và có {1}% cơ hội tiêu diệt mục tiêu ngay tức khắc.", 150, 0, 0, 30, 0, 0, 0),
          new SummonProperty(2, "Chí mạng: Lao đến tấn công nhanh một mục tiêu rồi quay trờ lại, gây {0} sát thương và có {1}% cơ hội tiêu diệt mục tiêu ngay tức khắc.", 200, 0, 0, 30, 0, 0, 0),
          new SummonProperty(3, "Chí mạng: Lao đến tấn công nhanh một mục tiêu rồi quay trờ lại, gây {0} sát thương và có {1}% cơ hội tiêu diệt mục tiêu ngay tức khắc.", 200, 0, 0, 40, 0, 0, 0)}},
        {"61004", new List<SummonProperty>() {
          new SummonProperty(0, "Đột kích: Lao nhanh tới một kẻ thù gây {0} sát thương và làm choáng chúng trong {1}s.", 150, 0, 0, 0, 2, 0, 0),
          new SummonProperty(1, "Đột kích: Lao nhanh tới một kẻ thù gây {0} sát thương và làm choáng chúng trong {1}s.", 150, 0, 0, 0, 2, 0, 0),
          new SummonProperty(2, "Đột kích: Lao nhanh tới một kẻ thù gây {0} sát thương và làm choáng chúng trong {1}s.", 200, 0, 0, 0, 3, 0, 0),
          new SummonProperty(3, "Đột kích: Lao nhanh tới một kẻ thù gây {0} sát thương và làm choáng chúng trong {1}s.", 300, 0, 0, 0, 4, 0, 0)}},
        {"61005", new List<SummonProperty>() {
          new SummonProperty(0, "Ngọn Lửa Thiêng: Ngọn lửa cháy trên thanh kiếm của Thiên Thần. Tăng {0}(^C00ffffff+{1}^cffff) điểm tấn công cho bản thân.", 150, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Ngọn Lửa Thiêng: Ngọn lửa cháy trên thanh kiếm của Thiên Thần. Tăng {0}(^C00ffffff+{1}^cffff) điểm tấn công cho bản thân.", 150, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Ngọn Lửa Thiêng: Ngọn lửa cháy trên thanh kiếm của Thiên Thần. Tăng {0}(^C00ffffff+{1}^cffff) điểm tấn công cho bản thân.", 200, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Ngọn Lửa Thiêng: Ngọn lửa cháy trên thanh kiếm của Thiên Thần. Tăng {0}(^C00ffffff+{1}^cffff) điểm tấn công cho bản thân.", 300, 0, 0, 0, 0, 0, 0)}},
        {"62001", new List<SummonProperty>() {
          new SummonProperty(0, "Dây leo: Triệu hồi nhưng dây trói giữ đối thủ khiến chúng không thể hoạt động trong {0}(^C00ffffff+{1}^cffff) giây và gây ra {2}(^C00ffffff+{3}^cffff) sát thương.", 50, 0, 0, 0, 0, 3, 0),
          new SummonProperty(1, "Dây leo: Triệu hồi nhưng dây trói giữ đối thủ khiến chúng không thể hoạt động trong {0}(^C00ffffff+{1}^cffff) giây và gây ra {2}(^C00ffffff+{3}^cffff) sát thương.", 50, 0, 0, 0, 0, 3, 0),
          new SummonProperty(2, "Dây leo: Triệu hồi nhưng dây trói giữ đối thủ khiến chúng không thể hoạt động trong {0}(^C00ffffff+{1}^cffff) giây và gây ra {2}(^C00ffffff+{3}^cffff) sát thương.", 75, 0, 0, 0, 0, 4, 0),
          new SummonProperty(3, "Dây leo: Triệu hồi nhưng dây trói giữ đối thủ khiến chúng không thể hoạt động trong {0}(^C00ffffff+{1}^cffff) giây và gây ra {2}(^C00ffffff+{3}^cffff) sát thương.", 100, 0, 0, 0, 0, 5, 0)}},
        {"62002", new List<SummonProperty>() {
          new SummonProperty(0, "Quyến Rũ: Thôi miên {0}(^C00ffffff+{1}^cffff) quân lính và khiến chúng trúng độc.", 0, 0, 0, 0, 0, 0, 1),
          new SummonProperty(1, "Quyến Rũ: Thôi miên {0}(^C00ffffff+{1}^cffff) quân lính và khiến chúng trúng độc.", 0, 0, 0, 0, 0, 0, 1),
          new SummonProperty(2, "Quyến Rũ: Thôi miên {0}(^C00ffffff+{1}^cffff) quân lính và khiến chúng trúng độc.", 0, 0, 0, 0, 0, 0, 2),
          new SummonProperty(3, "Quyến Rũ: Thôi miên {0}(^C00ffffff+{1}^cffff) quân lính và khiến chúng trúng độc.", 0, 0, 0, 0, 0, 0, 3)}},
        {"62003", new List<SummonProperty>() {
          new SummonProperty(0, "Sự biến hình: Khi sinh lực của Thần rừng xuống dưới {0}, Sự biến đổi bắt đầu và họ sẽ biến thành gấu và chiến đấu mạnh mẽ hơn.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Sự biến hình: Khi sinh lực của Thần rừng xuống dưới {0}, Sự biến đổi bắt đầu và họ sẽ biến thành gấu và chiến đấu mạnh mẽ hơn.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Sự biến hình: Khi sinh lực của Thần rừng xuống dưới {0}, Sự biến đổi bắt đầu và họ sẽ biến thành gấu và chiến đấu mạnh mẽ hơn.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Sự biến hình: Khi sinh lực của Thần rừng xuống dưới {0}, Sự biến đổi bắt đầu và họ sẽ biến thành gấu và chiến đấu mạnh mẽ hơn.", 0, 0, 0, 0, 0, 0, 0)}},
        {"62004", new List<SummonProperty>() {
          new SummonProperty(0, "Triệu hồi lính cây: Nhà tiên tri sử dụng phép thuật của mình vào những chiếc thân cây, triệu hồi linh hồn của chúng để chiến đấu. Mỗi lính cây có {0}(^C00ffffff+{1}^cffff) máu.", 500, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Triệu hồi lính cây: Nhà tiên tri sử dụng phép thuật của mình vào những chiếc thân cây, triệu hồi linh hồn của chúng để chiến đấu. Mỗi lính cây có {0}(^C00ffffff+{1}^cffff) máu.", 500, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Triệu hồi lính cây: Nhà tiên tri sử dụng phép thuật của mình vào những chiếc thân cây, triệu hồi linh hồn của chúng để chiến đấu. Mỗi lính cây có {0}(^C00ffffff+{1}^cffff) máu.", 750, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Triệu hồi lính cây: Nhà tiên tri sử dụng phép thuật của mình vào những chiếc thân cây, triệu hồi linh hồn của chúng để chiến đấu. Mỗi lính cây có {0}(^C00ffffff+{1}^cffff) máu.", 1000, 0, 0, 0, 0, 0, 0)}},
        {"62005", new List<SummonProperty>() {
          new SummonProperty(0, "Ảo ảnh: Tạo ra một ảo ảnh với {0}(^C00ffffff+{1}^cffff)% sức mạnh của bản thân.", 25, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Ảo ảnh: Tạo ra một ảo ảnh với {0}(^C00ffffff+{1}^cffff)% sức mạnh của bản thân.", 25, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Ảo ảnh: Tạo ra một ảo ảnh với {0}(^C00ffffff+{1}^cffff)% sức mạnh của bản thân.", 50, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Ảo ảnh: Tạo ra một ảo ảnh với {0}(^C00ffffff+{1}^cffff)% sức mạnh của bản thân.", 75, 0, 0, 0, 0, 0, 0)}}
    };

    /// <summary>
    /// English skill descriptions with the same ten keys as the Vietnamese table and, level by
    /// level, the same seven integers, so only the text varies with language. Composite format
    /// slots may appear in any order. The 62001 English text uses {2} and {3} before {0} and {1},
    /// while the Vietnamese text starts with {0}. One argument list therefore fills both texts with
    /// matching values.
    /// </summary>
    static Dictionary <string, List <SummonProperty>> summonProperties_EN = new Dictionary <string, List <SummonProperty>>() {
        {"61001", new List<SummonProperty>() {
          new SummonProperty(0, "Thunder Bolt: Hit the ground against the enemies cause {0}(^C00ffffff+{1}^cffff) damage and slow down the move speed {2}%.", 60, 50, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Thunder Bolt: Hit the ground against the enemies cause {0}(^C00ffffff+{1}^cffff) damage and slow down the move speed {2}%.", 60, 50, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Thunder Bolt: Hit the ground against the enemies cause {0}(^C00ffffff+{1}^cffff) damage and slow down the move speed {2}%.", 100, 50, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Thunder Bolt: Hit the ground against the enemies cause {0}(^C00ffffff+{1}^cffff) damage and slow down the move speed {2}%.", 140, 50, 0, 0, 0, 0, 0)}},
        {"61002", new List<SummonProperty>() {
          new SummonProperty(0, "Holy Shield: the call of God to protect their, resist {0}(^C00ffffff+{1}^cffff) injuries.", 0, 0, 4, 0, 0, 0, 0),
          new SummonProperty(1, "Holy Shield: the call of God to protect their, resist {0}(^C00ffffff+{1}^cffff) injuries.", 0, 0, 4, 0, 0, 0, 0),
          new SummonProperty(2, "Holy Shield: the call of God to protect their, resist {0}(^C00ffffff+{1}^cffff) injuries.", 0, 0, 6, 0, 0, 0, 0),
          new SummonProperty(3, "Holy Shield: the call of God to protect their, resist {0}(^C00ffffff+{1}^cffff) injuries.", 0, 0, 8, 0, 0, 0, 0)}},
        {"61003", new List<SummonProperty>() {
          new SummonProperty(0, "One Hit: Hit the enemy quickly moved to the back of the attack, cause {0} danamage and {1}% change to kill the enemy.", 150, 0, 0, 30, 0, 0, 0),
          new SummonProperty(1, "One Hit: Hit the enemy quickly moved to the back of the attack, cause {0} danamage and {1}% change to kill the enemy.", 150, 0, 0, 30, 0, 0, 0),
          new SummonProperty(2, "One Hit: Hit the enemy quickly moved to the back of the attack, cause {0} danamage and {1}% change to kill the enemy.", 200, 0, 0, 30, 0, 0, 0),
          new SummonProperty(3, "One Hit: Hit the enemy quickly moved to the back of the attack, cause {0} danamage and {1}% change to kill the enemy.", 200, 0, 0, 40, 0, 0, 0)}},
        {"61004", new List<SummonProperty>() {
          new SummonProperty(0, "Charge: Charge to an enemy caused {0} damages, stun them {1}s.", 150, 0, 0, 0, 2, 0, 0),
          new SummonProperty(1, "Charge: Charge to an enemy caused {0} damages, stun them {1}s.", 150, 0, 0, 0, 2, 0, 0),
          new SummonProperty(2, "Charge: Charge to an enemy caused {0} damages, stun them {1}s.", 200, 0, 0, 0, 3, 0, 0),
          new SummonProperty(3, "Charge: Charge to an enemy caused {0} damages, stun them {1}s.", 300, 0, 0, 0, 4, 0, 0)}},
        {"61005", new List<SummonProperty>() {
          new SummonProperty(0, "Wrath of Righteousness: The Holy Flame burn on the angel's sword, enabling Blazing Angels to attack an additional {0}(^C00ffffff+{1}^cffff) sputtering attack.", 150, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Wrath of Righteousness: The Holy Flame burn on the angel's sword, enabling Blazing Angels to attack an additional {0}(^C00ffffff+{1}^cffff) sputtering attack.", 150, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Wrath of Righteousness: The Holy Flame burn on the angel's sword, enabling Blazing Angels to attack an additional {0}(^C00ffffff+{1}^cffff) sputtering attack.", 200, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Wrath of Righteousness: The Holy Flame burn on the angel's sword, enabling Blazing Angels to attack an additional {0}(^C00ffffff+{1}^cffff) sputtering attack.", 300, 0, 0, 0, 0, 0, 0)}},
        {"62001", new List<SummonProperty>() {
          new SummonProperty(0, "Vines Wrapping: The tree Warrior summon a vines to hold an enemy, causing {2}(^C00ffffff+{3}^cffff) damage and destroy in {0}(^C00ffffff+{1}^cffff)seconds.", 50, 0, 0, 0, 0, 3, 0),
          new SummonProperty(1, "Vines Wrapping: The tree Warrior summon a vines to hold an enemy, causing {2}(^C00ffffff+{3}^cffff) damage and destroy in {0}(^C00ffffff+{1}^cffff)seconds.", 50, 0, 0, 0, 0, 3, 0),
          new SummonProperty(2, "Vines Wrapping: The tree Warrior summon a vines to hold an enemy, causing {2}(^C00ffffff+{3}^cffff) damage and destroy in {0}(^C00ffffff+{1}^cffff)seconds.", 75, 0, 0, 0, 0, 4, 0),
          new SummonProperty(3, "Vines Wrapping: The tree Warrior summon a vines to hold an enemy, causing {2}(^C00ffffff+{3}^cffff) damage and destroy in {0}(^C00ffffff+{1}^cffff)seconds.", 100, 0, 0, 0, 0, 5, 0)}},
        {"62002", new List<SummonProperty>() {
          new SummonProperty(0, "Manipulates {0}(^C00ffffff+{1}^cffff) enemy unit and cause poison damage.", 0, 0, 0, 0, 0, 0, 1),
          new SummonProperty(1, "Manipulates {0}(^C00ffffff+{1}^cffff) enemy unit and cause poison damage.", 0, 0, 0, 0, 0, 0, 1),
          new SummonProperty(2, "Manipulates {0}(^C00ffffff+{1}^cffff) enemy unit and cause poison damage.", 0, 0, 0, 0, 0, 0, 2),
          new SummonProperty(3, "Manipulates {0}(^C00ffffff+{1}^cffff) enemy unit and cause poison damage.", 0, 0, 0, 0, 0, 0, 3)}},
        {"62003", new List<SummonProperty>() {
          new SummonProperty(0, "Deformation of wood: When the druid's health below {0}, start deformation wood, transfigure the war bear.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Deformation of wood: When the druid's health below {0}, start deformation wood, transfigure the war bear.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Deformation of wood: When the druid's health below {0}, start deformation wood, transfigure the war bear.", 0, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Deformation of wood: When the druid's health below {0}, start deformation wood, transfigure the war bear.", 0, 0, 0, 0, 0, 0, 0)}},
        {"62004", new List<SummonProperty>() {
          new SummonProperty(0, "Call the tree man: Druid prophet of the forest spirit of the tree into the shape of the persion, called out three tree for fighting, tree health is {0}(^C00ffffff+{1}^cffff).", 500, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Call the tree man: Druid prophet of the forest spirit of the tree into the shape of the persion, called out three tree for fighting, tree health is {0}(^C00ffffff+{1}^cffff).", 500, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Call the tree man: Druid prophet of the forest spirit of the tree into the shape of the persion, called out three tree for fighting, tree health is {0}(^C00ffffff+{1}^cffff).", 750, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Call the tree man: Druid prophet of the forest spirit of the tree into the shape of the persion, called out three tree for fighting, tree health is {0}(^C00ffffff+{1}^cffff).", 1000, 0, 0, 0, 0, 0, 0)}},
        {"62005", new List<SummonProperty>() {
          new SummonProperty(0, "Avatar: Create a spare, inherited {0}(^C00ffffff+{1}^cffff)% of deity attribute.", 25, 0, 0, 0, 0, 0, 0),
          new SummonProperty(1, "Avatar: Create a spare, inherited {0}(^C00ffffff+{1}^cffff)% of deity attribute.", 25, 0, 0, 0, 0, 0, 0),
          new SummonProperty(2, "Avatar: Create a spare, inherited {0}(^C00ffffff+{1}^cffff)% of deity attribute.", 50, 0, 0, 0, 0, 0, 0),
          new SummonProperty(3, "Avatar: Create a spare, inherited {0}(^C00ffffff+{1}^cffff)% of deity attribute.", 75, 0, 0, 0, 0, 0, 0)}}
    };

    /// <summary>
    /// Picks the description table from GameStatic.m_CountryCode on each read, with the same
    /// matching rules as SummonStory. A summon present in SummonDictionary but absent here, such as
    /// 61016 or 62005_1, has no description in either language.
    /// </summary>
    public static Dictionary <string, List <SummonProperty>> SummonProperties {
        get {
            // Default for unmatched codes: a new empty dictionary per read. On it the indexer
            // throws KeyNotFoundException for every ID, and TryGetValue always returns false.
            Dictionary <string, List<SummonProperty>> sd = new Dictionary<string, List<SummonProperty>> ();
            // Exact, case-sensitive match on the code; a null code selects neither case and keeps
            // the empty default.
            switch (GameStatic.m_CountryCode) {
                case "VN":
                    {
                        // Returns the shared Vietnamese table by reference and discards the empty
                        // default. Edits made through the result persist for all later VN reads.
                        sd = summonProperties_VN;
                    }
                    break;
                case "EN":
                    {
                        // Same by-reference return, for the English table.
                        sd = summonProperties_EN;
                    }
                    break;
            }
            // Never null: the result is either one of the two static tables or a fresh empty one.
            return sd;
        }
    }

    #endregion
}
