/*
 * Holds the battle item texts in two languages and hands out one set through itemDetail, chosen by
 * comparing GameStatic.m_CountryCode with "VN" or "EN". Each ItemModel is a name, a description
 * and a quantity line with a {0} slot where a count is formatted in. Both lists hold six entries,
 * so the same index reaches the same slot in either language.
 */
using UnityEngine; 
using UnityEngine.UI; 
using System.Collections.Generic;

public class DataItem : MonoBehaviour {

    private static List<ItemModel> itemDetail_VN = new List<ItemModel> () { 
        new ItemModel( "Hòm vàng", "Nhận 500 vàng quy đổi khi đang trong trận chiến.", "Số lượng: {0}" ),
        new ItemModel( "Sấm sét", "Phạm vi tấn công 100. Sức sát thương mỗi giây 150. Thời gian 6s", "Số lượng: {0}" ),
        new ItemModel( "Thuốc lửa", "Phạm vi tấn công 200. Tăng 150% sức tấn công. Thời gian 8s", "Số lượng: {0}" ),
        new ItemModel( "Thuốc băng", "Phạm vi tấn công 200 làm đóng băng kẻ địch. Thời gian 4s", "Số lượng: {0}" ),
        new ItemModel( "Thuốc tốc độ", "Phạm vi tấn công 200. Gia tăng tốc độ tấn công. Thời gian 8s", "Số lượng: {0}" ),
        new ItemModel( "Thuốc độc", "Phạm vi tấn công 100. Mỗi giây thiệt hại 2% máu. Thời gian 8s", "Số lượng: {0}" ),
    };

    private static List<ItemModel> itemDetail_EN = new List<ItemModel> () {
        new ItemModel( "Gold Chest", "Increase 500 gold in battlefield after use.", "Quantity: {0}" ),
        new ItemModel( "Lightning Spell", "Enemies within 100, will be 6 times random attack with 150 damage.", "Quantity: {0}" ),
        new ItemModel( "Red Poison", "The allies within 200, increase 160% attack power in 8 seconds.", "Quantity: {0}" ),
        new ItemModel( "Frozen Poison", "Enemies within 200, will be frozen in 4 seconds.", "Quantity: {0}" ),
        new ItemModel( "Green Poison", "The allies within 200, increase 100% attack speed in 8 seconds.", "Quantity: {0}" ),
        new ItemModel( "Toxic Poison", "Enemies within 100, decreased 2% health per second.", "Quantity: {0}" ),
    };

    /// <summary>
    /// Returns the shared static list itself, not a copy, so setting name, desc or quantity on an
    /// entry changes it for every later caller. Any code other than the two matched, null included,
    /// yields a new empty list, and indexing into that throws ArgumentOutOfRangeException.
    /// </summary>
    public static List<ItemModel> itemDetail{
        get{
            List<ItemModel> data = new List<ItemModel> ();
            switch(GameStatic.m_CountryCode)
            {
            case "VN":
                data = itemDetail_VN;
                break;
            case "EN":
                data = itemDetail_EN;
                break;
            }
            return data;
        }
    } 
}

public class ItemModel
{
    public ItemModel(string _name, string _desc, string _quantity){
        name = _name;
        desc = _desc;
        quantity = _quantity;
    }

    public string name { get; set;}
    public string desc { get; set;}
    public string quantity { get; set;}
}
