/*
 * Toggle built from two Buttons, where BtnNormal shows while unselected and BtnSelected shows
 * while selected, so only one is active. Click listeners are added on awake and removed on
 * destroy. On start the visuals are synced to the stored selection without dispatching an event.
 * Mode decides how clicks behave: Always flips the selection on each click, while OneTime only
 * ever selects.
 */
using UnityEngine;
using UnityEngine.UI;
using neptune.ui.controls.toggle;

namespace neptune.ui.controls.button
{
    public class NButtonToggle : NToggle
    {
        public Button BtnNormal;
        public Button BtnSelected;

        public NToggleMode Mode = NToggleMode.Always;

        #region Unity Functions

        protected override void OnAwake()
        {
            base.OnAwake();
            this.AddEvents();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Passing false applies the initial visuals without raising a selection event.
            this.OnSetSelected(this._selected, false);
        }

        #endregion

        protected override void OnSetSelected(bool value, bool dispatchEvent = true)
        {
            base.OnSetSelected(value, dispatchEvent);
            // The two buttons are switched from this field, so it must hold the new value before
            // the SetActive calls.
            this._selected = value;
            this.BtnNormal.gameObject.SetActive(!this._selected);
            this.BtnSelected.gameObject.SetActive(this._selected);
        }

        /// <summary>
        /// Both buttons get the same flag, so the hidden one matches when it is swapped in.
        /// </summary>
        protected override void OnSetInteractible(bool value)
        {
            this.BtnNormal.interactable = value;
            this.BtnSelected.interactable = value;
        }

        void OnBtnNormalClick()
        {
            switch (this.Mode)
            {
                case NToggleMode.Always:
                    this.SetSelected(true);
                    break;

                case NToggleMode.OneTime:
                    if (this._selected == false)
                    {
                        this.SetSelected(true);
                    }
                    break;
            }
        }

        void OnBtnSelectedClick()
        {
            switch (this.Mode)
            {
                case NToggleMode.Always:
                    this.SetSelected(false);
                    break;

                // The selected button is shown only while _selected is true, so in OneTime mode
                // this click normally changes nothing.
                case NToggleMode.OneTime:
                    if (this._selected == false)
                    {
                        this.SetSelected(true);
                    }
                    break;
            }
        }

        void AddEvents()
        {
            this.BtnNormal.onClick.AddListener(this.OnBtnNormalClick);
            this.BtnSelected.onClick.AddListener(this.OnBtnSelectedClick);
        }

        void RemoveEvents()
        {
            this.BtnNormal.onClick.RemoveListener(this.OnBtnNormalClick);
            this.BtnSelected.onClick.RemoveListener(this.OnBtnSelectedClick);
        }

        /// <summary>
        /// Removing the listeners here pairs with AddEvents in OnAwake.
        /// </summary>
        void OnDestroy()
        {
            this.RemoveEvents();
        }
    }
}
