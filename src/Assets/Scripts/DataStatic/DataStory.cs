/*
 * Keeps two parallel lists of short narrative messages, one in Vietnamese and one in English, and
 * exposes whichever matches the current country code through the story property. The choice is
 * made on every read of the property by checking GameStatic.m_CountryCode, so changing that code
 * at runtime switches the language the next time story is read. Both lists have thirty entries,
 * and an entry in one list is the counterpart of the entry at the same index in the other. Several
 * messages occur more than once at different indices, so the index, not the text, tells one
 * message from another.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static-only holder: all members are static, so the text lists are created once when the type is
/// first touched and shared by every caller.
/// </summary>
public class DataStory
{
    /// <summary>
    /// Vietnamese messages, read by index. Entries 0 through 29 line up with story_EN, so
    /// inserting, removing or reordering a line here without making the same change in story_EN
    /// would pair a message with the wrong counterpart.
    /// </summary>
    private static List<string> story_VN = new List<string>()
    {
        "Chào mừng chiến binh đến với cuộc chiến! Hãy tiến về khu rừng và học cách chiến đấu với những kẻ thù đầu tiên!",
        "Thật dễ dàng đúng không? Nhưng đừng chủ quan, thử thách tiếp theo sẽ không đơn giản như trước đâu. Kẻ thù mới mạnh hơn đó!",
        "Cuộc chiến đang trở lên thú vị hơn rồi đó! Nếu đã thành thạo cách sử dụng kỹ năng và cách sử dụng quân đội của mình thì ải này chắc chắn không là vấn đề! Còn nếu không, chúng ta sẽ lại gặp lại nhau!",
        "Không hổ danh tướng tài! Sử dụng những tên lính đánh thuê sau khi nâng cấp thành trì của mình là bí quyết để ngươi đàn áp đối thủ. Nhớ đừng quên các vật phẩm trong túi của mình nhé! Chúng rất hữu ích đó!",
        "Ngươi thích nhện chứ? Nếu có hãy tập cách căm ghét chúng đi vì mục tiêu tiếp theo là Yêu tinh nhện Khổng Lồ!",
        "Quân địch đang nghiên cứu một loại quái vật đột biến với móng vuốt và sức mạnh khủng khiếp! Hãy sử dụng hợp lý kỹ năng của mình để đánh bại chúng!",
        "Quân do thám cho biết chúng ta đã tiến vào lãnh địa của mụ phù thủy hắc ám. Với khả năng triệu hồi âm binh của mình, mụ ta là vật cản không hề nhỏ! Ngươi còn nhớ những vật dụng trong túi của mình chứ?",
        "Đừng nghỉ ngơi! Chiến binh thực thụ của quân đội bóng tối đang ở rất gần đây! Với cây kiếm gắn đá linh hồn xanh, hắn là cơm ác mộng của mọi đội quân!",
        "Ta đoạt được cây kiếm xanh rồi chứ! Tên pháp sư phía trước sử dụng một cây gậy với viên đá linh hồn. Hãy tiêu diệt và chiếm lấy nó!",
        "Mùi hôi thối đó chính là thứ ta nghĩ! Ngươi đã đổi đầu với một tên Zombie ngoài đời thật bao giờ chưa? Ngươi đang ngửi thấy mùi của tên đồ tể đó đó! Hãy triệu hồi anh hùng mới nếu có thể!",
        "Dường như đội quân bóng tối đã sử dụng phép thuật hắc ám để phục sinh những chiến binh đã chết! Chúng ta sẽ tiêu diệt hết chúng một lần nữa, ngươi sẵn sàng rồi chứ!",
        "Ngươi thích nhện chứ? Nếu có hãy tập cách căm ghét chúng đi vì mục tiêu tiếp theo là Yêu tinh nhện Khổng Lồ!",
        "Nhện chúa đã ra khỏi hang! Chúng ta phải nhanh lên, thế lực bóng tối đang lấn sâu vào lãnh thổ quân đổi Terran. Cơ hội tiêu diệt cánh tay phải của Undead đang đến rất gần!",
        "Đối mặt với thần chết! Sẽ không đơn giản chỉ là lũ quái vật gớm ghiếc. Thần chết đỏ là một vị thần hắc ám của đội quân Undead sẽ đưa đến nỗi sợ hãi khủng khiếp cho ai từng nhìn thấy hắn!",
        "Pháp sư đột biến hay chiến binh 6 tay là cái tên người ta thường nhắc đến khi nghĩ tới tên quái vật này. Đừng để hắn tiếp cận được quân đội của bạn. Những cánh tay sẽ bộc phát sức mạnh khủng khiếp, đặc biệt khi hắn đứng giữa một đội quân của bạn!",
        "Ta đoạt được cây kiếm xanh rồi chứ! Tên pháp sư phía trước sử dụng một cây gậy với viên đá linh hồn. Hãy tiêu diệt và chiếm lấy nó!",
        "Đối mặt với thần chết! Sẽ không đơn giản chỉ là lũ quái vật gớm ghiếc. Thần chết đỏ là một vị thần hắc ám của đội quân Undead sẽ đưa đến nỗi sợ hãi khủng khiếp cho ai từng nhìn thấy hắn!",
        "Pháp sư đột biến hay chiến binh 6 tay là cái tên người ta thường nhắc đến khi nghĩ tới tên quái vật này. Đừng để hắn tiếp cận được quân đội của bạn. Những cánh tay sẽ bộc phát sức mạnh khủng khiếp, đặc biệt khi hắn đứng giữa một đội quân của bạn!",
        "Mùi hôi thối đó chính là thứ ta nghĩ! Ngươi đã đối đầu với một tên Zombie ngoài đời thật bao giờ chưa? Ngươi đang ngửi thấy mùi của tên đồ tể đó đó! Hãy triệu hồi anh hùng mới nếu có thể!",
        "Nhện chúa đã ra khỏi hang! Chúng ta phải nhanh lên, thế lực bóng tối đang lấn sâu vào lãnh thổ quân đổi Terran. Cơ hội tiêu diệt cánh tay phải của Undead đang đến rất gần!",
        "Ngươi nghĩ rồng chỉ có trong truyền thuyết đúng vậy chứ? Ngươi sai rồi! Đội quân Undead đã hồi sinh một con rồng thực thụ từ bóng tối với sức mạnh cổ đại khủng khiếp nhất. Đừng chùn bước! Vinh quang ở rất gần rồi.",
        "Nữ hoàng nhền nhện! Kẻ cầm đầu cuối cùng của đội quân Undead. Mà khoan! Theo ta biết mụ ta có một bản sao y đúc từ công nghe zombie của Undead! Có thể chúng ta đang phải đối mặt với bản sao đó!",
        "Ngươi còn nhớ tên đồ tể chứ? Oh không! Hắn không sống lại, quân đội Undead đã tung ra quân bài bí mật bấy lâu nay về công nghệ tạo xác sống. Một chiến binh xác sống thực thụ với cánh tay to như một chiếc cây cổ thụ. Và hắn còn sống hay không ư? Hắn đang ở trước mặt chúng ta đó!",
        "Mùi hôi thối đó chính là thứ ta nghĩ! Ngươi đã đổi đầu với một tên Zombie ngoài đời thật bao giờ chưa? Ngươi đang ngửi thấy mùi của tên đồ tể đó đó! Hãy triệu hồi anh hùng mới nếu có thể!",
        "Nữ hoàng nhền nhện! Kẻ cầm đầu cuối cùng của đội quân Undead. Mà khoan! Theo ta biết mụ ta có một bản sao y đúc từ công nghe zombie của Undead! Có thể chúng ta đang phải đối mặt với bản sao đó!",
        "Pháp sư đột biến hay chiến binh 6 tay là cái tên người ta thường nhắc đến khi nghĩ tới tên quái vật này. Đừng để hắn tiếp cận được quân đội của bạn. Những cánh tay sẽ bộc phát sức mạnh khủng khiếp, đặc biệt khi hắn đứng giữa một đội quân của bạn!",
        "Đối mặt với thần chết! Sẽ không đơn giản chỉ là lũ quái vật gớm ghiếc. Thần chết đỏ là một vị thần hắc ám của đội quân Undead sẽ đưa đến nỗi sợ hãi khủng khiếp cho ai từng nhìn thấy hắn!",
        "Ngươi nghĩ rồng chỉ có trong truyền thuyết đúng vậy chứ? Ngươi sai rồi! Đội quân Undead đã hồi sinh một con rồng thực thụ từ bóng tối với sức mạnh cổ đại khủng khiếp nhất. Đừng chùn bước! Vinh quang ở rất gần rồi.",
        "Pháp sư đột biến hay chiến binh 6 tay là cái tên người ta thường nhắc đến khi nghĩ tới tên quái vật này. Đừng để hắn tiếp cận được quân đội của bạn. Những cánh tay sẽ bộc phát sức mạnh khủng khiếp, đặc biệt khi hắn đứng giữa một đội quân của bạn!",
        "Chính nó!!!! Với kích cơ này thì chắc chắn chúng ta đang đứng trước nữ hoàng nhền nhện. Thủ lĩnh cuối cùng của đội quân Undead, chúng ta đang đứng trước cơ hội tiêu diệt tàn dư cuối cùng của thế lực bóng tối. Nhưng tất cả những gì ta biết về ả gần như là bằng 0! Chúc may mắn chàng hiệp sỹ, Vinh quang đang ở đằng sau bức tường kia thôi! Tiến lên và cho hắn biết sức mạnh của ánh sáng!"
    };

    /// <summary>
    /// English counterparts of story_VN in the same order. For example, index 4 and index 11 hold
    /// the same spider message in both lists, so both languages repeat it at those two positions;
    /// the list length must stay equal to story_VN so an index valid in one language is valid in
    /// the other.
    /// </summary>
    private static List<string> story_EN = new List<string>()
    {
        "Let go to the front forest and fight your first enemies!",
        "Very easy, right? But don't underestimate the next opponent. We will be very different to the previous stage.",
        "The war is becoming more interesting! If you have mastered the use your skills and how to use your army, this stage isn't your problem!",
        "You rock! Effective use of mercenaries is secret to suppress opponents. Do not forget to upgrade them!",
        "Do you like spiders? If you like them, you will learn how to hate it. Because the next enemies is the giant spiders.",
        "Mutant monsters have appeared. The real power of the enemy is begin!",
        "We entered the area of the dark witch. The witch can summon the bones soldiers, they are an obsession for all heroes.",
        "The true warrior of darkness is here! With blue sword and armor, he really is a nightmare for our army! Upgrade yourself to kill him quickly.",
        "We are within sight of the dark wizard! Be careful with his blue staff, it uses the power of the soul to attack!",
        "This is the real monster. The butcher with maximum strength and terrible blood. Do you buy a new hero?",
        "Looks like they are using darkness magic to revive the dead warriors. We will defeat them again, right?",
        "Do you like spiders? If you like them, you will learn how to hate it. Because the next enemies is the giant spiders.",
        "Spider Princess has appeared!",
        "Faced with god of death! They isn't simply disgusting monsters. Red Death is a dark god of the undead army.",
        "Shaman! With 6 arm, great power will be outbreak if he reach the targets! Take Care!",
        "We are within sight of the dark wizard! Be careful with his blue staff, it uses the power of the soul to attack!",
        "Faced with god of death! They isn't simply disgusting monsters. Red Death is a dark god of the undead army.",
        "Shaman! With 6 arm, great power will be outbreak if he reach the targets! Take Care!",
        "This is the real monster. The butcher with maximum strength and terrible blood. Do you buy a new hero?",
        "Spider Princess has appeared!",
        "You think the dragon only in legend? You're wrong! Undead army has created a real dragon with ancient power.",
        "Spider Queen. The Boss of Undead army. As we know, her has a avatar by zombie technology. I think we are faced with the avatar.",
        "Do you remember the butcher? No, he is not resurrected! A horrible zombie has been created. Do not look into his eyes!",
        "This is the real monster. The butcher with maximum strength and terrible blood. Do you buy a new hero?",
        "Spider Queen. The Boss of Undead army. As we know, her has a avatar by zombie technology. I think we are faced with the avatar.",
        "Shaman! With 6 arm, great power will be outbreak if he reach the targets! Take Care!",
        "Faced with god of death! They isn't simply disgusting monsters. Red Death is a dark god of the undead army.",
        "You think the dragon only in legend? You're wrong! Undead army has created a real dragon with ancient power.",
        "Shaman! With 6 arm, great power will be outbreak if he reach the targets! Take Care!",
        "That's it...With that size, we are facing the final boss of the undead army. You will become a legend! But everything we know about her is Zero. This is your final battle, Knight!"
    };

    /// <summary>
    /// The language is picked on each read from GameStatic.m_CountryCode; there is no caching, so
    /// the getter always reflects the current code.
    /// </summary>
    public static List<string> story
    {
        get
        {
            // Starts as a fresh empty list, which is what comes back when no case below matches.
            var temp = new List<string>();
            // The match is exact and case-sensitive: "VN" and "EN" select a list, while "vn",
            // "US", an empty string or null all fall through with no default branch and leave temp
            // as the empty list. A caller that indexes the result for such a code gets an
            // ArgumentOutOfRangeException rather than a message.
            switch (GameStatic.m_CountryCode)
            {
                case ("VN"):
                    // Assigns the static list itself, not a copy, so the list returned below is
                    // the one shared by all readers.
                    temp = story_VN;
                    break;
                case ("EN"):
                    // Same as the Vietnamese branch: the shared English list is handed out
                    // directly.
                    temp = story_EN;
                    break;
            }

            // Because the returned list is the shared static one for "VN" and "EN", adding,
            // removing or changing items on it alters the messages for every later read in that
            // language until the program restarts.
            return temp;
        }
    }
}
