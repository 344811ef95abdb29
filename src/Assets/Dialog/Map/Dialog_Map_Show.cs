using DG.Tweening;
using UnityEngine;

public class Dialog_Map_Show : MonoBehaviour
{
	public GameObject m_Dialog;
	public GameObject m_Mask;

	public int m_StageSelected;

	public tk2dTextMesh m_TxtStage;

	public tk2dTextMesh m_TxtDetail;

	public tk2dSprite m_MiniView;

	public tk2dSprite m_Star1;

	public tk2dSprite m_Star2;

	public tk2dSprite m_Star3;

	public tk2dSprite m_BtnNormal;

	public tk2dSprite m_BtnMedium;

	public tk2dSprite m_BtnHard;

	/// <summary>
	/// Khởi tạo lại thông điệp hiển thị trên thanh mô tả cũng như đặt thông số Level và chế độ game khi người dùng thay đổi Stage
	/// </summary>
	private void Init()
    {
		// Cập nhật Stage mà người dùng chọn
		GameStatic.m_StageSelected = m_StageSelected;
		// Đặt Level theo số sao mà người chơi hiện tại đã đạt được ở Stage đó
		switch(GameStatic.m_StagePrefs[m_StageSelected].level)
        {
			// 0 Star
			case 0:
				// Mặc định chế độ game là Level 1
				GameStatic.m_StageModeSelected	 = 1;
				// Cập nhật số sao người chơi đã đạt được
				m_Star1.SetSprite("xinxin4");
				// The number of "xinxin4" stars always equals the mode set in that case, and
				// "waikuang4" marks that mode's button.
				m_Star2.SetSprite("xinxin3");
				m_Star3.SetSprite("xinxin3");
				// Cập nhật chế độ game: Hiển thị lựa game cho người chơi
				m_BtnNormal.SetSprite("waikuang4");
				m_BtnMedium.SetSprite("waikuang3");
				m_BtnHard.SetSprite("waikuang3");
			break;
			// 1 Star
			case 1:
				// Mặc định chế độ game là Level 2
				GameStatic.m_StageModeSelected	 = 2;
				// Cập nhật số sao người chơi đã đạt được
				m_Star1.SetSprite("xinxin4");
				m_Star2.SetSprite("xinxin4");
				m_Star3.SetSprite("xinxin3");
				// Cập nhật chế độ game: Hiển thị lựa game cho người chơi
				m_BtnNormal.SetSprite("waikuang3");
				m_BtnMedium.SetSprite("waikuang4");
				m_BtnHard.SetSprite("waikuang3");
			break;
			// 2 Star
			case 2:
				// Mặc định chế độ game là Level 3
				GameStatic.m_StageModeSelected   = 3;
				// Cập nhật số sao người chơi đã đạt được
				m_Star1.SetSprite("xinxin4");
				m_Star2.SetSprite("xinxin4");
				m_Star3.SetSprite("xinxin4");
				// Cập nhật chế độ game: Hiển thị lựa game cho người chơi
				m_BtnNormal.SetSprite("waikuang3");
				m_BtnMedium.SetSprite("waikuang3");
				m_BtnHard.SetSprite("waikuang4");
			break;
			// 3 Star
			case 3:
				// Three stars keeps the top mode 3, the same as two stars, so the mode is stars +
				// 1 capped at 3. A level outside 0–3 matches no case and leaves the mode and
				// sprites from the previous opening.
				GameStatic.m_StageModeSelected   = 3;
				// Cập nhật số sao người chơi đã đạt được
				m_Star1.SetSprite("xinxin4");
				m_Star2.SetSprite("xinxin4");
				m_Star3.SetSprite("xinxin4");
				// Cập nhật chế độ game: Hiển thị lựa game cho người chơi
				m_BtnNormal.SetSprite("waikuang3");
				m_BtnMedium.SetSprite("waikuang3");
				m_BtnHard.SetSprite("waikuang4");
			break;
		}
		// Cập nhật màn chơi và thông điệp hiển thị trên thanh mô tả
		m_TxtStage.text = "Stage " + (GameStatic.m_StageSelected + 1);
		// The stage index is zero-based and the label one-based, so index 0 shows "Stage 1".
		// DataStory.story needs an entry for every selectable stage index.
		m_TxtDetail.text = DataStory.story[GameStatic.m_StageSelected];
		// tk2dTextMesh only rebuilds its mesh on Commit, so text changes show from here.
		m_TxtStage.Commit();
		m_TxtDetail.Commit();
    }

	void OnEnable()
    {
		// Init runs before the pop-in so the dialog never scales in with the previous stage's
		// stars and text.
		Init();

        m_Dialog.transform.DOScale(Vector3.zero, 0.5f).From().SetEase(Ease.OutBack, 1.5f);

		// Lắng nghe Event OnTriggerClickUIStageMode: Nếu người dùng chọn vào 3 nút ở chế độ game khác nhau thì cập nhật số sao hiển thị theo tương ứng
		GameEventManager.StartListening("OnTriggerClickUIStageMode", OnTriggerClickUIStageMode);
	}
	void OnDisable()
    {
		// Pairs with StartListening in OnEnable, so a hidden dialog ignores mode clicks and
		// listeners don't pile up across openings.
		GameEventManager.StopListening("OnTriggerClickUIStageMode", OnTriggerClickUIStageMode);
    }
	private void OnTriggerClickUIStageMode(GameEventArgs arg0)
	{
		// Cập nhật số sao người chơi đã đạt được sao cho khớp với chế độ game
		if (arg0 != null)
		{
			// Only 1–3 change anything, and only the stars follow the mode; the buttons keep the
			// sprites set in Init.
			switch (arg0.Integer)
			{
				case 1:
					GameStatic.m_StageModeSelected = 1;
					m_Star1.SetSprite("xinxin4");
					m_Star2.SetSprite("xinxin3");
					m_Star3.SetSprite("xinxin3");
					break;
				case 2:
					GameStatic.m_StageModeSelected = 2;
					m_Star1.SetSprite("xinxin4");
					m_Star2.SetSprite("xinxin4");
					m_Star3.SetSprite("xinxin3");
					break;
				case 3:
					GameStatic.m_StageModeSelected = 3;
					m_Star1.SetSprite("xinxin4");
					m_Star2.SetSprite("xinxin4");
					m_Star3.SetSprite("xinxin4");
					break;
			}
		}
	}
	public void OnClickExit()
	{
		AudioManager.instance.PlaySound2D("Button");
		m_Dialog.transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack, 1.5f).OnComplete(delegate
		{
			m_Mask.GetComponent<tk2dSlicedSprite>().DOFade(0f, 0.25f).SetEase(Ease.Linear).OnComplete(delegate
			{
				gameObject.SetActive(false);
				// From() in OnEnable tweens from zero to the current scale, so the scale must be
				// back to one before the next opening.
				m_Dialog.transform.localScale = Vector3.one;
				// Restores the 0.6 alpha lost to the fade so the mask dims the screen again next
				// time.
				m_Mask.GetComponent<tk2dSlicedSprite>().color = new Color(0f, 0f, 0f, 0.6f);
			});
		});
	}

	public void OnClickPlayGame()
	{
		// GameStatic.m_StageSelected and m_StageModeSelected are already set by Init and the mode
		// event when this is clicked.
		GameObject prefab = Resources.Load<GameObject>("ui/UI_Door");
		GameObject door   = Instantiate(prefab);
		door.GetComponent<Door>().DoLoadIn("game");
	}
}
