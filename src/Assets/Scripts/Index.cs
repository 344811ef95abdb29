/*
 * Holds a single inspector-set integer on a GameObject for other scripts to read.
 */
using System;
using UnityEngine;
public class Index : MonoBehaviour
{
	public int m_Index;
}
