/*
 * Control that tracks one selected toggle from ToggleList. SetSelectedToggle first sets every
 * listed toggle to the opposite of value, then gives the chosen toggle value, all without
 * dispatching events. It then calls the OnSetSelectedToggle hook.
 */
using System.Collections.Generic;
using UnityEngine;

namespace neptune.ui.controls.toggle
{
    public class NToggleGroup : neptune.ui.controls.NControl
    {
        public List<NToggle> ToggleList;
        protected NToggle _selectedToggle;

        #region Constructor

        public NToggleGroup()
        {
            this.ToggleList = new List<NToggle>();
        }

        #endregion

        #region Properties

        public NToggle SelectedToggle
        {
            get { return this._selectedToggle; }
        }

        #endregion

		#region Public Functions

		public void SetSelectedToggle(NToggle toggle, bool value)
		{
			foreach (var item in this.ToggleList)
			{
				// Passing false here with value true clears every other toggle. Passing value
				// false instead selects all of them.
				item.SetSelected(!value, false);
			}

			this._selectedToggle = toggle;
			// The chosen toggle does not have to be in ToggleList, and a null toggle throws here.
			this._selectedToggle.SetSelected(value, false);

			this.OnSetSelectedToggle(toggle, value);
		}

		#endregion

        #region Virtual Functions

        protected virtual void OnSetSelectedToggle(NToggle toggle, bool value)
        {
        }

        #endregion
    }
}
