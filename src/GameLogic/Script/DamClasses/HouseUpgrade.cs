/*
 * A popup for upgrading a house, driven by UIController.Instance.strEthos and the level passed to
 * Open. In "general" state it offers the human and orc buttons at fixed first costs of 200 and
 * 225. Otherwise it shows one upgrade button priced from the next entry of that faction's cost
 * list. Update dims unaffordable icons every frame. The click handlers charge gold, count the
 * upgrade, and raise OnUpgradeSuccess. A first upgrade switches ethos from "general" to the chosen
 * faction, then unlocks a summoner at intLevel + 1 and raises OnClickUpgradeHouse.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class HouseUpgrade : MonoBehaviour {
    public AudioClip soundTowerUpgrade;

    public UIController scrUIController;
	
	public GameObject m_BtnGeneral;
	public GameObject m_BtnHuman;
	public GameObject m_BtnOrc;

	public tk2dTextMesh m_Txt_Cost;
	
	public tk2dSprite m_Icon_Human;
	public tk2dSprite m_Icon_Orc;
	public tk2dSprite m_Icon_General;	
	
	private int intLevel;
	
	/// <summary>
	/// Only "human" and "orc" keys exist. Upgrading from level L costs entry [L + 1]. For example,
	/// human at level 1 pays 520, and entry [0] matches the fixed first-pick cost.
	/// </summary>
	private Dictionary<string,List<int>> m_UpgradeCost = new Dictionary<string, List<int>>(){
        {"human",new List<int>(){200,350,520,710}},{"orc",new List<int>(){225,400,575,765}}
	};
	
	public void Open(int level)
	{
		// A level of 4 or more changes nothing, not even visibility or intLevel.
		if(level < 4)
		{
			intLevel = level;

            // The scale-in plays only when hidden, so calling Open on an open popup just refreshes
            // its contents.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
                transform.DOScale(0.0F, 0.15f).From().SetEase(Ease.Linear);
            }

			
			// With level ≤ 0 the inner switch can only match case 0. For example, an orc house at
			// level 0 shows 575.
			if(level <= 0)
			{
				if(UIController.Instance.strEthos.Equals("general"))
				{
					m_BtnGeneral.SetActive(false);
					m_BtnHuman.SetActive(true);
					m_BtnOrc.SetActive(true);	
				}else{
					m_BtnGeneral.SetActive(true);
					m_BtnHuman.SetActive(false);
					m_BtnOrc.SetActive(false);

                    switch (level)
                    {
                        case 0: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][1] + "";
                            break;
                        case 1: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][2] + "";
                            break;
                        case 2: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][3] + "";
                            break;
                    }
                    m_Txt_Cost.Commit();
                }
            }			
			else
			{
				m_BtnGeneral.SetActive(true);
				m_BtnHuman.SetActive(false);
				m_BtnOrc.SetActive(false);

                // Level 3 matches no case, so the cost text keeps whatever it last showed.
                switch (level)
                {
                    case 0: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][1] + "";
                        break;
                    case 1: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][2] + "";
                        break;
                    case 2: m_Txt_Cost.text = m_UpgradeCost[UIController.Instance.strEthos][3] + "";
                        break;
                }
                m_Txt_Cost.Commit();
            }
		}
	}
	
	public void Close()
	{
		if (gameObject.activeSelf)
        {
            // Scale is reset to one after hiding so that Open's From() tween grows back to full
            // size.
            transform.DOScale(0.0F, 0.15f).SetEase(Ease.Linear).OnComplete(() =>
            {
                gameObject.SetActive(false);
                transform.localScale = Vector3.one;
            });
        }	
	}
	
	void Update(){
		CheckGoldEnough();
	}
	
	/// <summary>
	/// In "general" state the two faction icons are checked against 200 and 225. Otherwise the
	/// general icon is dimmed at level 3 or when gold is below the next cost. The intLevel &gt;= 3
	/// test short-circuits before indexing [intLevel + 1], which would be past the four-entry list.
	/// </summary>
	private void CheckGoldEnough()
	{
        if (UIController.Instance.strEthos.Equals("general"))
        {
            if (UIController.Instance.Gold < 200)
                m_Icon_Human.color = new Color(1F, 1F, 1F, 0.5F);
            else
                m_Icon_Human.color = new Color(1F, 1F, 1F, 1F);

            if (UIController.Instance.Gold < 225)
                m_Icon_Orc.color = new Color(1F, 1F, 1F, 0.5F);
            else
                m_Icon_Orc.color = new Color(1F, 1F, 1F, 1F);
        }
        else if (intLevel >= 3 || UIController.Instance.Gold < m_UpgradeCost[UIController.Instance.strEthos][intLevel + 1])
            m_Icon_General.color = new Color(1F, 1F, 1F, 0.5F);
        else
            m_Icon_General.color = new Color(1F, 1F, 1F, 1F);
    }
	
	/// <summary>
	/// Routes to the handler matching the current faction. In "general" state this does nothing.
	/// </summary>
	public void OnClickUpgradeGeneral()
	{
		if(UIController.Instance.strEthos.Equals("human"))
			OnClickUpgradeWithHuman();
		else if(UIController.Instance.strEthos.Equals("orc"))
			OnClickUpgradeOrc();	
	}
	
	/// <summary>
	/// Two paths: the first pick from "general" costs a flat 200, while later upgrades charge
	/// m_UpgradeCost["human"][intLevel + 1] and refuse at level 3 or above.
	/// </summary>
	public void OnClickUpgradeWithHuman()
	{
        if (UIController.Instance.strEthos.Equals("general"))
        {
            if (UIController.Instance.Gold < 200)
            {
                // A refusal raises the same OnClickUpgradeHouse event the success path ends with,
                // and returns before any unlock.
                GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                return;
            }
            else
            {
                if (intLevel < 3)
                {
                    AudioManager.instance.PlaySound2D(soundTowerUpgrade);
                    UIController.Instance.Gold -= 200;
                    GameStatic.m_CountUpgradeHumanTower++;
                }
            }
        }
        else
        {
            if (intLevel < 3)
            {
                if (UIController.Instance.Gold < m_UpgradeCost[UIController.Instance.strEthos][intLevel + 1])
                {
                    GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                    return;
                }
                else
                {
                    AudioManager.instance.PlaySound2D(soundTowerUpgrade);
                    UIController.Instance.Gold -= m_UpgradeCost[UIController.Instance.strEthos][intLevel + 1];
                    GameStatic.m_CountUpgradeHumanTower++;
                }
            }
            else
            {
                GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                return;
            }
        }
        // Integer 0 tags the human branch. String carries the ethos before the switch below, so
        // the first upgrade reports "general".
        GameEventManager.TriggerEvent("OnUpgradeSuccess", new GameEventArgs() { Integer = 0, String = UIController.Instance.strEthos });

        // From here on, ethos stays "human", so later Opens and cost lookups use the human list.
        if (UIController.Instance.strEthos.Equals("general"))
		    UIController.Instance.strEthos = "human";
		
		scrUIController.UnlockSummoner(UIController.Instance.strEthos, intLevel + 1);

        GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
    }
	
	/// <summary>
	/// Mirrors the human handler, with a first-pick cost of 225, the orc counter, Integer 1, and a
	/// switch to "orc".
	/// </summary>
	public void OnClickUpgradeOrc()
	{
        if (UIController.Instance.strEthos.Equals("general"))
        {
            if (UIController.Instance.Gold < 225)
            {
                GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                return;
            }
            else
            {
                if (intLevel < 3)
                {
                    AudioManager.instance.PlaySound2D(soundTowerUpgrade);
                    UIController.Instance.Gold -= 225;
                    GameStatic.m_CountUpgradeOrcTower++;
                }
            }
        }
        else
        {
            if (intLevel < 3)
            {
                if (UIController.Instance.Gold < m_UpgradeCost[UIController.Instance.strEthos][intLevel + 1])
                {
                    GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                    return;
                }
                else
                {
                    AudioManager.instance.PlaySound2D(soundTowerUpgrade);
                    UIController.Instance.Gold -= m_UpgradeCost[UIController.Instance.strEthos][intLevel + 1];
                    GameStatic.m_CountUpgradeOrcTower++;
                }
            }
            else
            {
                GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
                return;
            }
        }
        GameEventManager.TriggerEvent("OnUpgradeSuccess", new GameEventArgs() { Integer = 1, String = UIController.Instance.strEthos });

        if (UIController.Instance.strEthos.Equals("general"))
		    UIController.Instance.strEthos = "orc";
		
		scrUIController.UnlockSummoner(UIController.Instance.strEthos, intLevel + 1);

        GameEventManager.TriggerEvent("OnClickUpgradeHouse", new GameEventArgs() { Boolean = true });
    }
}
