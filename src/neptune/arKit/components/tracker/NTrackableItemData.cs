namespace neptune.arKit.components.tracker
{
    /// <summary>
    /// What a tracker reports: its type and the DC_ID of the content its marker belongs to.
    /// </summary>
    public class NTrackableItemData
    {
        public NTrackerType TrackerType;
        public string DC_ID;

        public NTrackableItemData(NTrackerType trackerType, string dcId)
        {
            this.TrackerType = trackerType;
            this.DC_ID = dcId;
        }
    }
}
