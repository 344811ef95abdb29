/*
 * Serializable save record of a bag item as a quantity and a cost, with properties that only read
 * and write the public fields.
 */
using UnityEngine;

[System.Serializable]
public class ItemBagPrefs
{
    public int m_quantity;
    public int m_cost;

    public ItemBagPrefs() { }

    public ItemBagPrefs(int quantity, int cost)
    {
        Quantity = quantity;
        Cost = cost;
    }

    public int Quantity
    {
        get { return m_quantity; }
        set { m_quantity = value; }
    }

    public int Cost
    {
        get { return m_cost; }
        set { m_cost = value; }
    }

    public override string ToString()
    {
        return string.Format("Unlock={0}\n Level={1}",
            Quantity, Cost);
    }
}
