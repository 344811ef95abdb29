/*
 * Runs the player's house building: while enabled it handles gold changes, upgrade results and map
 * clicks, and reports through OnUpgradeHouse whether an upgrade should be offered. A successful
 * upgrade raises m_Level up to 3, swaps the sprite, refits the box collider to it and resets the
 * house HP on UIController. Start also adds m_CampA to the GameController's camp list.
 */
using System.Collections.Generic;
using UnityEngine;
public class HouseController : MonoBehaviour
{
	public static HouseController instance;
	public GameObject m_CampA;
	public tk2dSprite m_Sprite;
	public int m_Level;
	private BoxCollider boxCollider;
	private GameController scrGameController;
	/// <summary>
	/// Upgrade prices per ethos; OnGoldChanged reads the entry at m_Level + 1.
	/// </summary>
	private Dictionary<string, List<int>> m_UpgradeCost = new Dictionary<string, List<int>>
	{
		{
			"human",
			new List<int>
			{
				200,
				350,
				520,
				710
			}
		},
		{
			"orc",
			new List<int>
			{
				225,
				400,
				575,
				765
			}
		}
	};
	private void Awake()
	{
		instance = this;
	}
	private void Start()
	{
		scrGameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		boxCollider = GetComponent<BoxCollider>();
		scrGameController.listCampA.Add(m_CampA);
	}
	private void OnEnable()
	{
		GameEventManager.StartListening("OnGoldChanged", OnGoldChanged);
		GameEventManager.StartListening("OnUpgradeSuccess", OnUpgradeSuccess);
		GameEventManager.StartListening("OnClickHouseOnMap", OnClickHouseOnMap);
	}
	private void OnDisable()
	{
		GameEventManager.StopListening("OnGoldChanged", OnGoldChanged);
		GameEventManager.StopListening("OnUpgradeSuccess", OnUpgradeSuccess);
		GameEventManager.StopListening("OnClickHouseOnMap", OnClickHouseOnMap);
	}
	private void OnClickHouseOnMap(GameEventArgs arg0)
	{
		OnClickHouse();
	}
	private void OnGoldChanged(GameEventArgs arg0)
	{
		if (m_Level >= 3)
		{
			return;
		}
		float upgradeCost = 0f;
		// The "general" ethos always costs 200. Any other ethos is priced one step ahead of the
		// current level, so human at level 0 costs 350 and orc at level 2 costs 765. An ethos
		// missing from the table throws KeyNotFoundException.
		upgradeCost = ((!(UIController.Instance.strEthos == "general")) ? (m_UpgradeCost[UIController.Instance.strEthos][m_Level + 1]) : 200f);
		if (UIController.Instance.Gold >= upgradeCost)
		{
			// The upgrade is offered only when gold suffices and the main camera's x exceeds 1.5;
			// every other case sends false.
			if (Camera.main.transform.position.x > 1.5f)
			{
				GameEventManager.TriggerEvent("OnUpgradeHouse", new GameEventArgs
				{
					Boolean = true
				});
			}
			else
			{
				GameEventManager.TriggerEvent("OnUpgradeHouse", new GameEventArgs
				{
					Boolean = false
				});
			}
		}
		else
		{
			GameEventManager.TriggerEvent("OnUpgradeHouse", new GameEventArgs
			{
				Boolean = false
			});
		}
	}
	private void OnUpgradeSuccess(GameEventArgs arg0)
	{
		if (arg0 == null)
		{
			return;
		}
		if (arg0.String == "general")
		{
			// The general case picks a sprite by arg0.Integer (0 or 1), leaves m_Level unchanged
			// and sets HP to 5000.
			if (arg0.Integer == 0)
			{
				m_Sprite.SetSprite("5101");
			}
			else if (arg0.Integer == 1)
			{
				m_Sprite.SetSprite("5201");
			}
			m_Sprite.SendMessage("UpdateCollider");
			boxCollider.size = m_Sprite.GetBounds().size;
			boxCollider.center = m_Sprite.GetBounds().center;
			UIController.Instance.Hp = 5000;
			UIController.Instance.CurrentHouseHp = 5000f;
		}
		else if (arg0.String == "human")
		{
			// Each success raises the level by one and HP by 5000: level 0 to 1 gives 10000, 1 to
			// 2 gives 15000, and 2 to 3 gives 20000 with no sprite change and counts a max-level
			// tower. At level 3 nothing changes.
			switch (m_Level)
			{
			case 0:
				m_Level = 1;
				m_Sprite.SetSprite("5102");
				m_Sprite.SendMessage("UpdateCollider");
				boxCollider.size = m_Sprite.GetBounds().size;
				boxCollider.center = m_Sprite.GetBounds().center;
				UIController.Instance.Hp = 10000;
				UIController.Instance.CurrentHouseHp = 10000f;
				break;
			case 1:
				m_Level = 2;
				m_Sprite.SetSprite("5103");
				m_Sprite.SendMessage("UpdateCollider");
				boxCollider.size = m_Sprite.GetBounds().size;
				boxCollider.center = m_Sprite.GetBounds().center;
				UIController.Instance.Hp = 15000;
				UIController.Instance.CurrentHouseHp = 15000f;
				break;
			case 2:
				m_Level = 3;
				UIController.Instance.Hp = 20000;
				UIController.Instance.CurrentHouseHp = 20000f;
				GameStatic.m_CountUpgradeMaxTower++;
				break;
			}
		}
		else if (arg0.String == "orc")
		{
			switch (m_Level)
			{
			case 0:
				m_Level = 1;
				m_Sprite.SetSprite("5202");
				m_Sprite.SendMessage("UpdateCollider");
				boxCollider.size = m_Sprite.GetBounds().size;
				boxCollider.center = m_Sprite.GetBounds().center;
				UIController.Instance.Hp = 10000;
				UIController.Instance.CurrentHouseHp = 10000f;
				break;
			case 1:
				m_Level = 2;
				m_Sprite.SetSprite("5203");
				m_Sprite.SendMessage("UpdateCollider");
				boxCollider.size = m_Sprite.GetBounds().size;
				boxCollider.center = m_Sprite.GetBounds().center;
				UIController.Instance.Hp = 15000;
				UIController.Instance.CurrentHouseHp = 15000f;
				break;
			case 2:
				m_Level = 3;
				UIController.Instance.Hp = 20000;
				UIController.Instance.CurrentHouseHp = 20000f;
				GameStatic.m_CountUpgradeMaxTower++;
				break;
			}
		}
		// Runs after any handled event once level 3 is reached, so listeners get false even if an
		// earlier gold check sent true.
		if (m_Level >= 3)
		{
			GameEventManager.TriggerEvent("OnUpgradeHouse", new GameEventArgs
			{
				Boolean = false
			});
		}
	}
	/// <summary>
	/// Reports the current level to whoever handles OnClickUpgradeHouse.
	/// </summary>
	public void OnClickHouse()
	{
		GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs
		{
			Integer = m_Level
		});
	}
}
