using System;
using neptune.core;

namespace neptune.arKit.components.tracker
{
    /// <summary>
    /// One marker of the AR camera, named by its Keyword. The camera reports the marker through
    /// OnTrackingFound and OnTrackingLost; they are passed on only while scanning is on.
    /// </summary>
    public class NTracker : NBehaviour
    {
        public NTrackerType TrackerType = NTrackerType.Image;
        public string Keyword;
        public bool EnableExtendedTracking;

        private bool _scanningEnabled;

        public event Action<NTrackableItemData> OnTrackObjecFound;
        public event Action<NTrackableItemData> OnTrackObjecLost;

        #region Public Functions

        public void SetScanningEnabled(bool value)
        {
            this._scanningEnabled = value;
        }

        public void OnTrackingFound()
        {
            if (this._scanningEnabled && this.OnTrackObjecFound != null)
                this.OnTrackObjecFound(new NTrackableItemData(this.TrackerType, this.Keyword));
        }

        public void OnTrackingLost()
        {
            if (this._scanningEnabled && this.OnTrackObjecLost != null)
                this.OnTrackObjecLost(new NTrackableItemData(this.TrackerType, this.Keyword));
        }

        #endregion
    }
}
