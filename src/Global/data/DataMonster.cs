/*
 * Provides a fixed, language-independent table of monster stat rows keyed by five-digit string ids
 * and exposes it through monsterDictionary. The ids fall into blocks 11001–11023, 12001–12020 and
 * 13001–13015, plus a single 20014. Every row is a MonsterItem built from four integers, then four
 * floats, then a final integer.
 */
using UnityEngine; 
using System.Collections.Generic;

/// <summary>
/// All data is static; the empty instance constructor adds nothing, and no setup call is needed
/// before monsterDictionary is read.
/// </summary>
public class DataMonster {

    /// <summary>
    /// Built by a collection initializer, which calls Add for each entry, so a repeated key would
    /// throw when the class is first touched and leave the type unusable. Keys are strings, so
    /// "11001" is found but "1001" or "011001" is not. The last argument is only ever 1 or 3: 11021
    /// and 11023 use 1 while the other 11xxx rows use 3, 12001–12012 use 1 and 12013–12020 use 3,
    /// and 13011 and 13015 are the only 13xxx rows with 3.
    /// </summary>
    private static Dictionary<string, MonsterItem> Dictionary = new Dictionary<string, MonsterItem> () {   
        { "11001", new MonsterItem(30, 4, 7, 1, 0.15f, 0.375f, 0.5f, 1.8f, 3) },
        { "11002", new MonsterItem(60, 10, 13, 3, 0.2f, 0.4f, 0.6f, 1.8f, 3) },
        { "11003", new MonsterItem(80, 13, 17, 4, 0.2f, 0.5f, 0.7f, 1.8f, 3) },
        { "11004", new MonsterItem(45, 7, 10, 2, 2f, 2.5f, 0.6f, 2f, 3) },
        { "11005", new MonsterItem(50, 9, 12, 2, 2f, 2.5f, 0.6f, 2f, 3) },
        { "11006", new MonsterItem(90, 16, 19, 5, 0.25f, 0.5f, 0.6f, 1.8f, 3) },
        { "11007", new MonsterItem(100, 16, 20, 6, 0.25f, 0.5f, 0.8f, 2f, 3) },
        { "11008", new MonsterItem(120, 19, 23, 8, 0.25f, 0.5f, 0.8f, 1.6f, 3) },
        { "11009", new MonsterItem(140, 22, 27, 9, 0.25f, 0.5f, 0.8f, 1.8f, 3) },
        { "11010", new MonsterItem(165, 26, 31, 10, 0.25f, 0.5f, 0.8f, 1.6f, 3) },
        { "11011", new MonsterItem(190, 31, 36, 12, 0.4f, 0.8f, 1f, 1.4f, 3) },
        { "11012", new MonsterItem(220, 36, 41, 13, 0.35f, 0.7f, 0.6f, 1.6f, 3) },
        { "11013", new MonsterItem(465, 62, 68, 20, 0.5f, 1f, 0.8f, 2.2f, 3) },
        { "11014", new MonsterItem(100, 16, 20, 6, 2f, 2.5f, 0.8f, 2f, 3) },
        { "11015", new MonsterItem(25, 3, 6, 0, 0.12f, 0.25f, 1.4f, 0.8f, 3) },
        { "11016", new MonsterItem(120, 19, 23, 8, 0.35f, 0.7f, 0.8f, 1.8f, 3) },
        { "11017", new MonsterItem(255, 41, 46, 14, 0.45f, 0.9f, 1f, 1.8f, 3) },
        { "11018", new MonsterItem(340, 51, 57, 16, 0.45f, 0.9f, 1f, 2f, 3) },
        { "11019", new MonsterItem(465, 62, 68, 20, 0.3f, 0.6f, 1f, 1.8f, 3) },
        { "11020", new MonsterItem(525, 68, 74, 22, 0.6f, 1.2f, 0.8f, 1.6f, 3) },
        { "11021", new MonsterItem(20, 3, 6, 0, 0.15f, 0.35f, 1f, 0.8f, 1) },
        { "11022", new MonsterItem(600, 75, 80, 25, 0.6f, 1.2f, 0.8f, 1.8f, 3) },
        { "11023", new MonsterItem(30, 4, 7, 1, 0.15f, 0.35f, 0.4f, 1f, 1) },

        { "12001", new MonsterItem(100, 16, 20, 6, 0.2f, 0.4f, 0.6f, 1.8f, 1) },
        { "12002", new MonsterItem(295, 46, 51, 15, 0.2f, 0.4f, 0.5f, 1.6f, 1) },
        { "12003", new MonsterItem(400, 57, 62, 18, 0.25f, 0.5f, 0.8f, 1.6f, 1) },
        { "12004", new MonsterItem(165, 26, 31, 10, 2f, 2.5f, 0.6f, 1.6f, 1) },
        { "12005", new MonsterItem(190, 31, 36, 12, 2f, 2.5f, 0.6f, 1.6f, 1) },
        { "12006", new MonsterItem(525, 68, 74, 2, 0.3f, 0.7f, 1f, 1.8f, 1) },
        { "12007", new MonsterItem(120, 19, 23, 8, 0.2f, 0.4f, 0.8f, 1.6f, 1) },
        { "12008", new MonsterItem(600, 41, 46, 14, 0.25f, 0.5f, 0.8f, 1.6f, 1) },
        { "12009", new MonsterItem(4000, 75, 80, 25, 0.35f, 0.7f, 0.8f, 1.6f, 1) },
        { "12010", new MonsterItem(900, 75, 80, 25, 0.3f, 0.6f, 1f, 1.6f, 1) },
        { "12011", new MonsterItem(220, 36, 41, 15, 0.2f, 0.4f, 0.8f, 1.7f, 1) },
        { "12012", new MonsterItem(100, 51, 57, 6, 0.2f, 0.4f, 0.8f, 1.6f, 1) },
        { "12013", new MonsterItem(6000, 90, 95, 31, 0.6f, 1.2f, 1f, 1.8f, 3) },
        { "12014", new MonsterItem(1000, 110, 115, 40, 0.3f, 0.6f, 1f, 1.8f, 3) },
        { "12015", new MonsterItem(400, 57, 62, 10, 0.2f, 0.4f, 1f, 1.6f, 3) },
        { "12016", new MonsterItem(1600, 130, 135, 60, 0.25f, 0.5f, 1f, 1.6f, 3) },
        { "12017", new MonsterItem(465, 62, 68, 20, 0.17f, 0.4f, 1.2f, 1.6f, 3) },
        { "12018", new MonsterItem(3000, 150, 155, 80, 0.42f, 0.85f, 0.8f, 1.8f, 3) },
        { "12019", new MonsterItem(4500, 180, 195, 115, 0.5f, 1f, 1f, 2f, 3) },
        { "12020", new MonsterItem(5500, 190, 200, 120, 0.3f, 0.6f, 1f, 2f, 3) },

        { "13001", new MonsterItem(30, 5, 7, 4, 0.3f, 0.6f, 0.4f, 1f, 1) },
        { "13002", new MonsterItem(30, 5, 7, 4, 0.4f, 0.8f, 0.6f, 1f, 1) },
        { "13003", new MonsterItem(30, 5, 7, 4, 0.4f, 0.8f, 0.6f, 1f, 1) },
        { "13004", new MonsterItem(30, 5, 7, 4, 0.4f, 0.8f, 0.6f, 1f, 1) },
        { "13005", new MonsterItem(30, 5, 7, 4, 0.4f, 0.8f, 0.6f, 1f, 1) },
        { "13006", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13007", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13008", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13009", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13010", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13011", new MonsterItem(200, 40, 74, 28, 2f, 2.5f, 0.6f, 1f, 3) },
        { "13012", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13013", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13014", new MonsterItem(30, 5, 7, 4, 0.5f, 1f, 0.6f, 1f, 1) },
        { "13015", new MonsterItem(200, 40, 74, 28, 1f, 2f, 0.6f, 1f, 3) },

        { "20014", new MonsterItem(100, 66, 99, 8, 0.5f, 1f, 0.5f, 1f, 3) },
    };  

    public DataMonster(){

    }

    /// <summary>
    /// Returns the stored dictionary itself, so callers share one instance and any Add, Remove or
    /// change made through it affects every other reader. Looking up a missing id with the indexer
    /// throws KeyNotFoundException; TryGetValue or ContainsKey return without throwing.
    /// </summary>
    public static Dictionary<string, MonsterItem> monsterDictionary{get{return Dictionary;}}

}
