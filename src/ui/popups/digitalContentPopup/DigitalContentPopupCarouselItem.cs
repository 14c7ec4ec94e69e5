/*
 * One card in the content popup's carousel. SetData fills in the name, info text and icon from a
 * DigitalContentData. The main button flips the card between its Content face and its Buttons
 * face. From the Buttons face the user can open the entry's marker URL or show the content
 * directly; both play a click sound and close the top popup.
 */
using neptune.core;
using neptune.ui.controls.carousel;
using UnityEngine;
using UnityEngine.UI;
using data;
using neptune.assets;
using data.digitalContent;
using managers.digitalContent;
using managers.app;
using neptune.arKit.components.tracker;
using managers.sound;

namespace ui.popups.digitalContentPopup
{
    public class DigitalContentPopupCarouselItem : NCarouselItem
    {
		public GameObject Content, Buttons;
		public Text TxtName, TxtInfo;
		public Image ImgIcon; 
		public Button BtnMain, BtnDownloadMarker, BtnShowContent;

		private DigitalContentData _digitalContentData;

		/// <summary>
		/// The card's two faces. SetState makes exactly one of the Content and Buttons objects
		/// active.
		/// </summary>
		public enum DigitalContentPopupCarouselItemState
		{
            Content = 1,
            Buttons = 2
		}

        private DigitalContentPopupCarouselItemState _state;

		public DigitalContentData DigitalContentData { get { return _digitalContentData; } }

        protected override void OnAwake ()
        {
            base.OnAwake ();

			// Every card starts on its Content face.
			SetState(DigitalContentPopupCarouselItemState.Content);

			AddEvents();
        }

		public void SetData(DigitalContentData digitalContentData)
		{
            _digitalContentData = digitalContentData;

			TxtName.text = _digitalContentData.Name;
			TxtInfo.text = _digitalContentData.Info;

			// The icon is replaced only if the sprite loads; otherwise the image from the prefab
			// stays.
			Sprite sprite = NAsset.GetSpriteFromPath(_digitalContentData.SpriteName);
			if (sprite != null)
            {
                ImgIcon.sprite = sprite;
            }
		}

		private void OnBtnMainClick()
		{
			SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

			// Each click flips the face: Content goes to Buttons, and Buttons goes back to
			// Content.
			switch (_state)
			{
                case DigitalContentPopupCarouselItemState.Content:
					SetState(DigitalContentPopupCarouselItemState.Buttons);
					break;
                case DigitalContentPopupCarouselItemState.Buttons:
					SetState(DigitalContentPopupCarouselItemState.Content);
					break;               
			}
		}

		private void OnBtnDownloadMarkerClick()
		{
			SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

			// Opens the marker URL outside the app. Closing the popup then runs its OnHide, which
			// returns AppManager to scanning.
			Application.OpenURL(_digitalContentData.MarkerUrl);

			ui.popups.PopupManager.Instance.HideTop();
		}

		private void OnBtnShowContentClick()
		{
			SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

            // Passes the entry's Keyword as the trackable identifier with forceStatic set to true,
            // so the content appears in its static placement with no marker.
            AppManager.Instance.TrackableObjectFound(new NTrackableItemData(NTrackerType.Image, _digitalContentData.Keyword), true);

			// The order matters. TrackableObjectFound has already set READY, so when the popup's
			// OnHide calls ContinueToApp, it does nothing and the content stays shown.
			ui.popups.PopupManager.Instance.HideTop();
		}

		private void SetState(DigitalContentPopupCarouselItemState state)
		{
			_state = state;

			switch (state)
			{
				case DigitalContentPopupCarouselItemState.Content:
					Content.gameObject.SetActive(true);
					Buttons.gameObject.SetActive(false);
					break;
                case DigitalContentPopupCarouselItemState.Buttons:
					Content.gameObject.SetActive(false);
					Buttons.gameObject.SetActive(true);
                    break;
				default:
					break;
			}
		}

		private void AddEvents()
        {
			BtnMain.onClick.AddListener(OnBtnMainClick);
			BtnDownloadMarker.onClick.AddListener(OnBtnDownloadMarkerClick);
			BtnShowContent.onClick.AddListener(OnBtnShowContentClick);
        }

        private void RemoveEvents()
        {
            BtnMain.onClick.RemoveListener(OnBtnMainClick);
            BtnDownloadMarker.onClick.RemoveListener(OnBtnDownloadMarkerClick);
			BtnShowContent.onClick.RemoveListener(OnBtnShowContentClick);
        }

        private void OnDestroy()
        {
            RemoveEvents();
        }
	}
}
