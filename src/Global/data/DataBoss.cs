/*
 * Static table of boss stats keyed by id string. The get-only property hands out the shared
 * dictionary itself, not a copy, so any change made through it is seen by every reader.
 */
using UnityEngine; 
using System.Collections.Generic;

public class DataBoss {

    /// <summary>
    /// Arguments follow the order MonsterItem's constructor passes on: hp, attack_min, attack_max,
    /// defense, attack_area, attack_search, move_speed, attack_interval, kill_reward. Each step
    /// adds 400 hp, 6 to both attack bounds and 1 defense; e.g. 20002 has 1200 hp, 26–32 attack and
    /// 6 defense. There is no 20019 or 20020, so 20021 continues straight on from 20018.
    /// </summary>
    private static Dictionary<string, BossItem> Dictionary = new Dictionary<string, BossItem> () {   
        { "20001", new BossItem(800, 20, 26, 5, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20002", new BossItem(1200, 26, 32, 6, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20003", new BossItem(1600, 32, 38, 7, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20004", new BossItem(2000, 38, 44, 8, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20005", new BossItem(2400, 44, 50, 9, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20006", new BossItem(2800, 50, 56, 10, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20007", new BossItem(3200, 56, 62, 11, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20008", new BossItem(3600, 62, 68, 12, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20009", new BossItem(4000, 68, 74, 13, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20010", new BossItem(4400, 74, 80, 14, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20011", new BossItem(4800, 80, 86, 15, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20012", new BossItem(5200, 86, 92, 16, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20013", new BossItem(5600, 92, 98, 17, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20014", new BossItem(6000, 98, 104, 18, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20015", new BossItem(6400, 104, 110, 19, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20016", new BossItem(6800, 110, 116, 20, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20017", new BossItem(7200, 116, 122, 21, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20018", new BossItem(7600, 122, 128, 22, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20021", new BossItem(8000, 128, 134, 23, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20022", new BossItem(8400, 134, 140, 24, 0.4f, 1f, 0.6f, 2f, 50) },
        { "20023", new BossItem(8800, 140, 146, 25, 0.4f, 1f, 0.6f, 2f, 50) },
    };

    /// <summary>
    /// Indexing an id that is not listed throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, BossItem> bossDictionary{get{return Dictionary;}}

}
