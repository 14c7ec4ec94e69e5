/*
 * Full-screen background button behind popups. A click closes the topmost popup through
 * PopupManager.Instance.HideTop. The listener is added on awake and removed on destroy.
 */
using neptune.core;
using UnityEngine.UI;

namespace ui.popups
{
	public class PopupOverlay : NBehaviour 
	{ 	
		public Button BtnBg;

        protected override void OnAwake ()
		{         
			base.OnAwake ();

			AddEvents();
		}

		private void OnBtnBgClick()
		{
			PopupManager.Instance.HideTop();
		}

		private void AddEvents()
		{
            BtnBg.onClick.AddListener(OnBtnBgClick);
		}

		private void RemoveEvents()
		{
            BtnBg.onClick.RemoveListener(OnBtnBgClick);
		}

		private void OnDestroy() 
		{
			RemoveEvents();
		}
	}
}
