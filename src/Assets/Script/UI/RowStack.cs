/*
 * Serializable wrapper that holds one row as an array of GameObjects.
 */
using UnityEngine;

[System.Serializable]
public class RowStack
{
    public GameObject[] m_RowData;
}
