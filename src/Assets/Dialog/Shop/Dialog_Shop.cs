/*
 * Shop dialog with two tabs, diamond packs and items, each a scroll area, with only one shown at a
 * time. Awake caches the scroll components, and OnEnable pops the dialog in and always opens on
 * the diamond tab. Tab buttons route through an Index component to SwitchTab, and each diamond
 * button plays a sound and requests one store product by ID through Tizen_IAP. Closing hides the
 * object and restores its scale and mask colour so it can be reused.
 */
using UnityEngine;
using DG.Tweening;

public class Dialog_Shop : MonoBehaviour
{
    public GameObject m_Dialog;
    public GameObject m_Mask;

    public GameObject m_Scroll_Diamond;
    public GameObject m_Scroll_Items;

    // Nút chuyển chuyển tab
    public tk2dSprite m_Btn_Diamond;
    public tk2dSprite m_Btn_Items;

    private tk2dUIScrollableArea m_UIScroll_Diamond;
    private tk2dUIScrollableArea m_UIScroll_Items;

    /// <summary>
    /// Awake runs before the first OnEnable on the same object, so the scroll components are ready
    /// when OnEnable calls SwitchTab.
    /// </summary>
    void Awake()
    {
        // Lấy thành phần Scroll
        m_UIScroll_Diamond = m_Scroll_Diamond.GetComponent<tk2dUIScrollableArea>();
        m_UIScroll_Items = m_Scroll_Items.GetComponent<tk2dUIScrollableArea>();
    }

	void OnEnable()
	{
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);

        // Chuyển về tab số 0
        SwitchTab(0);
    }

    public void OnClickExit()
    {
        AudioManager.instance.PlaySound2D("Button");
        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
        {
            m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
            {
                gameObject.SetActive(false);
                m_Dialog.transform.localScale = Vector3.one;
                m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
            });
        });
    }

    // Chuyển Tab
    #region Switch Tabs
    public void OnClickSwitchTab(tk2dUIItem uiitem)
    {
        // The tab index comes from the Index component on the clicked button: 0 is the diamond tab
        // and 1 is the items tab.
        int index = uiitem.GetComponent<Index>().m_Index;
        SwitchTab(index);
    }
    private void SwitchTab(int index)
    {
        // Any index other than 0 or 1 matches no case and leaves the tabs unchanged.
        switch (index)
        {
            // Tab of Diamond
            case 0:
                {
                    // Cập nhật Scroll
                    m_UIScroll_Diamond.Value = 0;

                    // Bật | tắt Scroll tương ứng
                    m_Scroll_Diamond.SetActive(true);
                    // The reset to Value 0 above returns the chosen list to its start each time
                    // its tab is selected, and only one scroll area stays active.
                    m_Scroll_Items.SetActive(false);

                    // Đổi trạng thái Button
                    m_Btn_Diamond.SetSprite("shandiananniu2");
                    m_Btn_Items.SetSprite("shandiananniu1");
                }
            break;
            // Tab of Items
            case 1:
                {
                    // Cập nhật Scroll
                    m_UIScroll_Items.Value = 0;

                    // Bật | tắt Scroll tương ứng
                    m_Scroll_Diamond.SetActive(false);
                    m_Scroll_Items.SetActive(true);

                    // Đổi trạng thái Button
                    m_Btn_Diamond.SetSprite("shandiananniu1");
                    m_Btn_Items.SetSprite("shandiananniu2");
                }
            break;
        }
    }
    #endregion

    #region Mua kim cương
    /// <summary>
    /// The five buy handlers differ only in the product ID string passed to Tizen_IAP.Buy, one per
    /// diamond pack size.
    /// </summary>
    public void OnClickBuyDiamonds0(tk2dUIItem uiitem)
    {
        AudioManager.instance.PlaySound2D("Buy Product");
        Tizen_IAP.Buy("com.ffs.frontier.war.150diamonds");
    }
    public void OnClickBuyDiamonds1(tk2dUIItem uiitem)
    {
        AudioManager.instance.PlaySound2D("Buy Product");
        Tizen_IAP.Buy("com.ffs.frontier.war.360diamonds");
    }
    public void OnClickBuyDiamonds2(tk2dUIItem uiitem)
    {
        AudioManager.instance.PlaySound2D("Buy Product");
        Tizen_IAP.Buy("com.ffs.frontier.war.1050diamonds");
    }
    public void OnClickBuyDiamonds3(tk2dUIItem uiitem)
    {
        AudioManager.instance.PlaySound2D("Buy Product");
        Tizen_IAP.Buy("com.ffs.frontier.war.2400diamonds");
    }
    public void OnClickBuyDiamonds4(tk2dUIItem uiitem)
    {
        AudioManager.instance.PlaySound2D("Buy Product");
        Tizen_IAP.Buy("com.ffs.frontier.war.6000diamonds");
    }
    #endregion

}
