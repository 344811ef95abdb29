/*
 * Holds a fixed table of SoldierItem entries keyed by string IDs, built once on first use of the
 * class and reached only through the getter-only soldierDictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataSoldier
{
    /// <summary>
    /// Sixteen entries in two blocks, 51001–51008 and 52001–52008, each passing four integers then
    /// four floats to SoldierItem; a duplicate key would make this initializer throw.
    /// </summary>
    static Dictionary<string, SoldierItem> Dictionary = new Dictionary<string, SoldierItem>()
    {
        { "51001", new SoldierItem(30, 4, 7, 1, 0.2f, 0.4f, 0.5f, 1.8f) },
        { "51002", new SoldierItem(60, 10, 13, 3, 0.15f, 0.35f, 0.8f, 1.6f) },
        { "51003", new SoldierItem(340, 51, 57, 16, 0.2f, 0.4f, 0.8f, 1.6f) },
        { "51004", new SoldierItem(700, 85, 90, 20, 0.22f, 0.45f, 1f, 1.6f) },
        { "51005", new SoldierItem(50, 9, 12, 2, 2f, 2.5f, 0.6f, 1.5f) },
        { "51006", new SoldierItem(120, 19, 23, 8, 2f, 2.5f, 0.6f, 1.6f) },
        { "51007", new SoldierItem(700, 85, 90, 20, 1.5f, 2f, 0.8f, 1.6f) },
        { "51008", new SoldierItem(1000, 110, 115, 40, 1.5f, 2f, 0.8f, 1.6f) },


        { "52001", new SoldierItem(22, 7, 10, 2, 0.15f, 0.35f, 1f, 1.6f) },
        { "52002", new SoldierItem(100, 16, 20, 6, 0.2f, 0.4f, 1f, 1.6f) },
        { "52003", new SoldierItem(700, 85, 90, 29, 0.25f, 0.4f, 1f, 1.6f) },
        { "52004", new SoldierItem(900, 105, 110, 37, 0.5f, 1f, 1f, 1.6f) },
        { "52005", new SoldierItem(50, 8, 11, 3, 2f, 2.5f, 0.8f, 1.6f) },
        { "52006", new SoldierItem(100, 16, 20, 6, 2f, 2.5f, 0.8f, 1.6f) },
        { "52007", new SoldierItem(400, 57, 62, 18, 2f, 2.5f, 1f, 1.6f) },
        { "52008", new SoldierItem(800, 95, 100, 33, 2f, 2.5f, 1f, 1.5f) }
    };

    /// <summary>
    /// Hands out the shared dictionary itself, not a copy, so any caller edit is seen by every
    /// later reader.
    /// </summary>
    public static Dictionary<string, SoldierItem> soldierDictionary { get => Dictionary; }
}
