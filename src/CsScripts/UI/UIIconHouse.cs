/*
 * Shows or hides the house sprite when OnUpgradeHouse carries Boolean true or false, ignoring null
 * arguments. Clicking it raises OnClickHouseOnMap with no arguments.
 */
using UnityEngine;

public class UIIconHouse : MonoBehaviour {


	public GameObject m_HouseSrite;

	private void OnEnable()	{
		
		GameEventManager.StartListening("OnUpgradeHouse", OnUpgradeHouse);
	}

	private void OnDisable() {
		
		GameEventManager.StopListening("OnUpgradeHouse", OnUpgradeHouse);
	}

	private void OnUpgradeHouse (GameEventArgs arg0) {

		if (arg0 != null) {
			if (arg0.Boolean)
				m_HouseSrite.SetActive (true);
			else
				m_HouseSrite.SetActive (false);
		}
	}

	public void OnClickUIIconHouse ()	{
		GameEventManager.TriggerEvent ("OnClickHouseOnMap", null);
	}
}
