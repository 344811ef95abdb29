/*
 * One bag slot for the item at m_Index in GameStatic.m_ItemBagPrefs. It shows the owned quantity,
 * or the cost when none are owned. Clicking selects the slot if it has stock or enough diamonds.
 * Selection broadcasts OnTriggerClickUIIconBagItem so other slots deselect, and OnAttackItemBag
 * with a callback that pays once the item is used.
 */
using UnityEngine;

public class UIIconBagItem : MonoBehaviour {

	bool m_IsUIIconBagItem;
	public int m_Index;
	public GameObject m_Cost;
	public tk2dTextMesh m_Text_Quantity;
	public tk2dSprite m_Sprite;


	void Start ()
	{
		SetTextQuantity ();
	}

	private void OnEnable()
	{
		GameEventManager.StartListening("OnTriggerClickUIIconBagItem", OnTriggerClickUIIconBagItem);
	}

	private void OnDisable()
	{
		GameEventManager.StopListening("OnTriggerClickUIIconBagItem", OnTriggerClickUIIconBagItem);
		// Clearing the selection here means a re-enabled slot shows the unselected frame.
		if (m_IsUIIconBagItem) {
			m_IsUIIconBagItem = false;
			m_Sprite.SetSprite ("daojukuang");
		}
	}

	void SetTextQuantity ()
	{
		if (GameStatic.m_ItemBagPrefs [m_Index].Quantity > 0) {
			m_Cost.SetActive (false);
			m_Text_Quantity.gameObject.SetActive (true);
			m_Text_Quantity.text = GameStatic.m_ItemBagPrefs [m_Index].Quantity.ToString ();
			m_Text_Quantity.Commit ();
		} else {
			m_Cost.SetActive (true);
			m_Text_Quantity.gameObject.SetActive (false);
		}
	}

	public void OnTriggerClickUIIconBagItem (GameEventArgs arg0)
	{
		if(arg0 != null)
		{
			if(arg0.Boolean)
			{
				m_IsUIIconBagItem = arg0.Boolean;
				// Other slots set the flag true and then click themselves, which takes the
				// deselect branch and sends OnAttackItemBag with null. The sender skips this.
				if(arg0.GameObject != gameObject)	
					OnClickUIIconBagItem();
			}
		}
	}

	public void OnClickUIIconBagItem ()
	{
		if (GameStatic.m_ItemBagPrefs [m_Index].Quantity > 0 || GameStatic.Diamond >= GameStatic.m_ItemBagPrefs [m_Index].Cost) {
			if (!m_IsUIIconBagItem) {
				m_IsUIIconBagItem = true;

				m_Sprite.SetSprite ("daojukuang3");

				GameEventManager.TriggerEvent ("OnTriggerClickUIIconBagItem", new GameEventArgs () {
					GameObject = gameObject, 
					Boolean = true,
				});
				GameEventManager.TriggerEvent ("OnAttackItemBag", new GameEventArgs () {
					Integer = m_Index,
					Callback = () => {
						// The callback pays from stock when there is any. Otherwise the decrement
						// and increment cancel out and Cost diamonds are spent; for example,
						// quantity 0 and cost 5 leave quantity 0 and take 5 diamonds.
						bool hasItem = GameStatic.m_ItemBagPrefs [m_Index].Quantity > 0;
						GameStatic.m_ItemBagPrefs [m_Index].Quantity--;
						m_IsUIIconBagItem = false;
						m_Sprite.SetSprite ("daojukuang");
						if (!hasItem) {
							GameStatic.m_ItemBagPrefs [m_Index].Quantity++;
							GameStatic.Diamond -= GameStatic.m_ItemBagPrefs [m_Index].Cost;
						}
						SetTextQuantity ();
					},
				});
			} else {
				m_IsUIIconBagItem = false;

				m_Sprite.SetSprite ("daojukuang");

				GameEventManager.TriggerEvent ("OnAttackItemBag", null);
			}
		}
	}

	public void OnClickItemBagGold ()
	{
		// Uses one owned item for 500 gold, otherwise spends 10 diamonds. With neither available,
		// nothing happens.
		if (GameStatic.m_ItemBagPrefs [m_Index].Quantity > 0) {
			GameStatic.m_ItemBagPrefs [m_Index].Quantity--;

			UIController.Instance.Gold += 500;

			SetTextQuantity ();
		} else {
			if (GameStatic.Diamond >= 10) {
				GameStatic.Diamond -= 10;

				UIController.Instance.Gold += 500;
			}
		}
	}
}
