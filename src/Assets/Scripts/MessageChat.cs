/*
 * Exposes a tk2d text mesh field for a chat message; Start does nothing.
 */
using UnityEngine;
public class MessageChat : MonoBehaviour
{
	public tk2dTextMesh txtMessage;
	private void Start()
	{
	}
}
