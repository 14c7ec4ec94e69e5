/*
 * Popup manager that slides popups in from above the canvas and back out, with an optional Overlay
 * kept just behind the top popup. OnShowRequest places a popup above the visible area, accepts it
 * and tweens it to the centre in 0.35 s. A hide marks the popup in _hidingUIList and plays a 0.15
 * s upward slide. When that tween completes, the popup is accepted, taken off the open list and,
 * for a prefab copy, destroyed. The overlay hides as soon as every open popup is closing;
 * otherwise it moves under the newest remaining popup.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using neptune.ui.core;
using neptune.core;

namespace neptune.ui.popup
{
    public class NPopupManager : NUIManager
    {
        public GameObject Overlay;

        // Popups whose hide slide is running. They stay in the open list until it completes.
        private List<NUI> _hidingUIList = new List<NUI>();

        #region Unity Functions

        /// <summary>
        /// Init runs after base.OnStart so the canvas size is cached before any ShowOnStart popup
        /// is positioned.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            this.Init<NPopup>();
        }

        #endregion

        #region open / close

        public void Show(string name, object data = null)
        {
            this.ShowRequest<NPopup>(name, data);
        }

        protected override void OnShowRequest<T>(T ui)
        {
            // A popup that is already open, which can only be an Instance-mode one, is not shown
            // or animated again, unless it is closing: its hide slide stops and it is shown anew.
            if (this._openUIList.Contains(ui))
            {
                if (!this._hidingUIList.Remove(ui))
                    return;

                // DOKill without completing stops the hide tween's OnComplete, so HideAccept never
                // runs for the reopened popup.
                ui.transform.DOKill();
                // The popup is removed here so ShowAccept below adds it once, as the newest entry.
                this._openUIList.Remove(ui);
            }

            this.InitUIPosition(ui);
            this.ShowAccept<T>(ui);
            this.PlayShowAnim(ui as NPopup);

            // ShowAccept has just added the popup, so this holds on every show that gets here.
            if (this._openUIList.Count > 0)
            {
                this.ShowOverlay();
                this.RefreshOverlaySiblingIndex<T>(ui);
            }
        }

        public void HideTop()
        {
            if (this._openUIList.Count > 0)
            {
                // The last entry not already closing is the most recently shown popup.
                NPopup popup = this._openUIList.FindLast(x => !this._hidingUIList.Contains(x)) as NPopup;

                // This is null when every open popup is already closing, and HideTop then does
                // nothing.
                if (popup != null)
                    this.Hide(popup);
            }
        }

        public void Hide(NPopup view)
        {
            this.HideRequest<NPopup>(view);
        }

        protected override void OnHideRequest<T>(T ui)
        {
            // A popup already closing is not hidden again.
            if (this._hidingUIList.Contains(ui))
                return;

            base.OnHideRequest<T>(ui);
            this._hidingUIList.Add(ui);

            // Example: two open popups with this one making two closing hides the overlay at once,
            // not after the slide.
            if (this._openUIList.Count == this._hidingUIList.Count)
            {
                this.HideOverlay();
            }

            this.PlayHideAnim(ui as NPopup);
        }

        #endregion

        #region Anim

        private void PlayShowAnim(NPopup popup)
        {
            // Vector3.zero is the centre in the parent's local space, where the popup ends up when
            // the slide finishes.
            popup.transform.DOLocalMove(Vector3.zero, 0.35f).OnComplete(() =>
            {
                this.OnPlayShowAnimComplete(popup);
            }).SetEase(Ease.OutQuint);
        }

        private void OnPlayShowAnimComplete(NPopup popup)
        {
        }

        private void PlayHideAnim(NPopup popup)
        {
            RectTransform rt = popup.GetComponent<RectTransform>();
            Rect rect = rt.rect;

            // This is the same height InitUIPosition uses. Example: a canvas 1920 high and a popup
            // 600 high give y = 960 + 300 = 1260.
            float y = (this._canvasSizeDelta.y * 0.5f) + (rect.height * 0.5f);
            Vector3 targetPos = new Vector2(0, y);

            popup.transform.DOLocalMove(targetPos, 0.15f).OnComplete(() =>
            {
                this.OnPlayHideAnimComplete(popup);
            }).SetEase(Ease.OutQuint);
        }

        void OnPlayHideAnimComplete(object objUI)
        {
            NPopup popup = objUI as NPopup;
            // The popup is removed from the lists only here, after the 0.15 s slide completes.
            this._hidingUIList.Remove(popup);
            this.HideAccept<NPopup>(popup);

            if (this._openUIList.Count == 0)
            {
                this.HideOverlay();
            }
            else
            {
                // The overlay goes under the last open entry, which may itself still be closing.
                this.RefreshOverlaySiblingIndex(this._openUIList[this._openUIList.Count - 1]);
            }
        }

        #endregion

        #region Helper

        private void InitUIPosition(NUI ui)
        {
            RectTransform rt = ui.GetComponent<RectTransform>();
            Rect rect = rt.rect;

            Vector3 pos = ui.transform.localPosition;

            // Only y changes, and x and z keep their current values.
            pos.y = (this._canvasSizeDelta.y * 0.5f) + (rect.height * 0.5f);
            ui.transform.localPosition = pos;
        }

        #endregion

        #region Overlay

        void ShowOverlay()
        {
            if (this.Overlay != null)
            {
                this.Overlay.gameObject.SetActive(true);
            }
        }

        void HideOverlay()
        {
            if (this.Overlay != null)
            {
                // The overlay is sent to the first sibling before it is disabled, so it is behind
                // every popup when shown again.
                this.Overlay.gameObject.transform.SetSiblingIndex(0);
                this.Overlay.gameObject.SetActive(false);
            }
        }

        private void RefreshOverlaySiblingIndex<T>(T ui) where T : NUI
        {
            if (this.Overlay == null)
                return;

            // Example: a popup at sibling index 3 sends the overlay to index 2, right behind it. A
            // popup at index 0 is clamped so the overlay is never set to -1.
            int index = ui.gameObject.transform.GetSiblingIndex() - 1;

            if (index < 0)
                index = 0;

            this.Overlay.gameObject.transform.SetSiblingIndex(index);
        }

        #endregion
    }
}
