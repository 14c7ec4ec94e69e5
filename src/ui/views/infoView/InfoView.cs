/*
 * Info screen shown over the app. While it is shown it sets ViewManager.IsInfoViewOpen, which
 * blocks menu interaction in AppManager, and it updates the main menu's logo toggle. Its continue
 * button hides the view, deselects the info button and resumes through AppManager.ContinueToApp.
 */
using UnityEngine;
using UnityEngine.UI;
using neptune.ui.view;
using managers.sound;

namespace ui.views.infoView
{
	public class InfoView : NView 
	{ 	
		public mainMenuView.MainMenuView MainMenuView;
        public scanView.ScanView ScanView;
		public Button BtnContinue;

        protected override void OnAwake ()
		{         
			base.OnAwake ();

            Init();
		}

        private void Init()
        {
            AddEvents();
        }

		protected override void OnShow ()
		{
            ViewManager.Instance.IsInfoViewOpen = true;
            MainMenuView.BtnLogo.SetSelected(false, false);
		}

        protected override void OnHide()
        {
            ViewManager.Instance.IsInfoViewOpen = false;
            MainMenuView.BtnLogo.SetSelected(true, false);
        }

		private void OnBtnContinueClick()
		{
			SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

			ViewManager.Instance.Hide(this);
            MainMenuView.BtnInfo.SetSelected(false, true);
			// Resumes scanning only if the app was in IDLE or SCANNING. A content shown in READY
			// stays as it was.
			managers.app.AppManager.Instance.ContinueToApp();
		}

        private void AddEvents()
        {
            BtnContinue.onClick.AddListener(OnBtnContinueClick);
        }

        private void RemoveEvents()
        {
            BtnContinue.onClick.RemoveListener(OnBtnContinueClick);
        }

		private void OnDestroy() 
		{
            RemoveEvents();
		}
	}
}
