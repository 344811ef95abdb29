/*
 * Pairs one gem amount with a time string; both can be changed after construction.
 */
using UnityEngine;

public class GemsHistory
{
    public GemsHistory(int value, string time)
    {
        this.value = value;
        this.time = time;
    }

    public int value { get; set; }
    public string time { get; set; }
}
