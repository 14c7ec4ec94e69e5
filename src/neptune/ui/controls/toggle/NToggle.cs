using System;
using UnityEngine;

namespace neptune.ui.controls.toggle
{
    /// <summary>
    /// A control that is selected or not. OnSetSelected stores the value and raises NToggleEvent
    /// when asked to.
    /// </summary>
    public class NToggle : NControl
    {
        [SerializeField]
        protected bool _selected;

        public event Action<NToggle> NToggleEvent;

        #region Properties

        public bool Selected
        {
            get { return this._selected; }
        }

        #endregion

        #region Public Functions

        public void SetSelected(bool value, bool dispatchEvent = true)
        {
            this.OnSetSelected(value, dispatchEvent);
        }

        #endregion

        #region Virtual Functions

        protected virtual void OnSetSelected(bool value, bool dispatchEvent = true)
        {
            this._selected = value;

            if (dispatchEvent && this.NToggleEvent != null)
                this.NToggleEvent(this);
        }

        #endregion
    }
}
