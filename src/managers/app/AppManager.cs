/*
 * Runs the app's state machine for the AR experience. It moves between IDLE, SCANNING and READY,
 * picks which DigitalContent from DigitalContentList is shown, and shows or hides the info and
 * scan views to match. The tracker on each content raises found and lost events, which arrive at
 * OnTrackObjecFound and OnTrackObjecLost; these call TrackableObjectFound, go back to scanning, or
 * move the content to its static placement. The popup and the info view reach this class through
 * the static Instance set in OnAwake, so they rely on this component having woken first. OnStart
 * hides all contents and turns scanning off before it subscribes to the trackers.
 */
using System.Collections.Generic;
using neptune.managers;
using neptune.arKit.components.tracker;
using ui.views;
using ui.popups;
using neptune.assets;
using data;
using managers.digitalContent;
using managers.sound;

namespace managers.app
{
    public class AppManager : NManager 
    {
        public static AppManager Instance { get { return _instance; } }
        /// <summary>
        /// The single instance reference, assigned in OnAwake. A second AppManager would overwrite
        /// it.
        /// </summary>
        private static AppManager _instance = null;

        public ui.views.infoView.InfoView InfoView;
        public ui.views.scanView.ScanView ScanView;

        public List<DigitalContent> DigitalContentList;
        private DigitalContent _currentDigitalContent;
        /// <summary>
        /// Set only when a found trackable replaces a different content that is still current.
        /// TrackableObjectFound then enables the new content, runs StartIntro instead of
        /// Show(Marker), and clears the flag.
        /// </summary>
        private bool _currentDigitalContentChanged;
        /// <summary>
        /// Holds the DC_ID of a MarkerAndStatic content whose marker was lost. In READY, only a
        /// find of that same marker is passed on.
        /// </summary>
        private string _lost_DC_ID_for_RunningType_MarkerAndStatic;

        private NAppState _appState = NAppState.IDLE;
        private NAppState _prevAppState = NAppState.NONE;

        public DigitalContent CurrentDigitalContent { get { return _currentDigitalContent; } }
        public NAppState AppState { get { return _appState; } }

        protected override void OnAwake ()
        {
            _instance = this;
        }

        protected override void OnStart ()
        {
            SetEnableAllDigitalContents(false);
            SetScanningEnableAllDigitalContents(false);

            SetAppState(NAppState.IDLE);

            AddEvents();
        }

        /// <summary>
        /// In SCANNING any found marker is accepted. In READY a find is accepted only if it matches
        /// the lost MarkerAndStatic content while that content runs Static. Example: content A
        /// loses its marker and is shown static; when A's marker is found again, A moves back onto
        /// the marker. Any other find in READY is ignored.
        /// </summary>
        private void OnTrackObjecFound(NTrackableItemData trackableItemData)
        {
            if (_appState == NAppState.SCANNING)
            {
                TrackableObjectFound(trackableItemData);
            }
            else if (_appState == NAppState.READY &&
                     _currentDigitalContent != null &&
                    _lost_DC_ID_for_RunningType_MarkerAndStatic == trackableItemData.DC_ID &&
                    _currentDigitalContent.RunningState == DCRunningState.Static)
            {
                TrackableObjectFound(trackableItemData);
            }
        }

        /// <summary>
        /// The popup's show-content button passes forceStatic as true to place content with no
        /// marker. Before the matching content is switched back on, a different current content is
        /// hidden and every content has rendering and scanning turned off. The method always ends
        /// in READY.
        /// </summary>
        public void TrackableObjectFound(NTrackableItemData trackableItemData, bool forceStatic = false) 
        {
            if (_currentDigitalContent != null && _currentDigitalContent.DC_ID != trackableItemData.DC_ID)
            {
                _currentDigitalContent.Hide();
                _currentDigitalContent = null;
                _currentDigitalContentChanged = true;
            }

            SetEnableAllDigitalContents(false);
            SetScanningEnableAllDigitalContents(false);

            // DC_ID must match an entry in DigitalContentList, because the result is used at once.
            _currentDigitalContent = GetDigitalContent(trackableItemData.DC_ID);
            _currentDigitalContent.gameObject.SetActive(true);
            // Only this content's tracker keeps scanning, so its marker can still report being
            // lost or found again.
            _currentDigitalContent.SetScanningEnabled(true);

            if (_currentDigitalContentChanged)
            {
                _currentDigitalContentChanged = false; 
                _currentDigitalContent.SetEnable(true);

                if(forceStatic)
                    _currentDigitalContent.Show(DCRunningState.Static);
                else
                _currentDigitalContent.StartIntro(); 
            }
            else
            {
                if(forceStatic)
                    _currentDigitalContent.Show(DCRunningState.Static);
                else
                    _currentDigitalContent.Show(DCRunningState.Marker); 
            }

            SetAppState(NAppState.READY);
        }

        /// <summary>
        /// Does nothing when no content is current. With extended tracking on, the content stays
        /// where it is. Without it, an OnlyMarker content is hidden and the app goes back to
        /// scanning, while a MarkerAndStatic content switches to its static placement.
        /// </summary>
        private void OnTrackObjecLost(NTrackableItemData trackableItemData)
        {
            if (_currentDigitalContent == null)
                return;

            if (_currentDigitalContent.RunningType == DCRunningType.MarkerAndStatic)
                _lost_DC_ID_for_RunningType_MarkerAndStatic = _currentDigitalContent.DC_ID;

            var digitalContent = GetDigitalContent(trackableItemData.DC_ID);

            if (digitalContent.Tracker.EnableExtendedTracking)
            {

            }
            else
            {
                if (digitalContent.RunningType == DCRunningType.OnlyMarker)
                {
                    digitalContent.Hide();
                    SetAppStateToScanning();
                }
                else if (digitalContent.RunningType == DCRunningType.MarkerAndStatic)
                {
                    _currentDigitalContent.Show(DCRunningState.Static);
                }
            }
        }

        /// <summary>
        /// _prevAppState records the state before every request, including a value that the default
        /// branch ignores.
        /// </summary>
        public void SetAppState(NAppState appState)
        {            
            _prevAppState = _appState;
            
            switch (appState)
            {
                case NAppState.IDLE:
                    SetAppStateToIdle();
                    break;                    
                case NAppState.SCANNING:
                    SetAppStateToScanning();
                    break;
				case NAppState.READY:
                    SetAppStateToReady();
                    break;
                default:
                    break;
            }
        }

        private void SetAppStateToIdle()
        {
            _appState = NAppState.IDLE;
            ScanView.SetVisible(false);
        }

        /// <summary>
        /// Tracking loss and ContinueToApp call this directly instead of going through SetAppState,
        /// so _prevAppState is not updated on those paths. Entering scanning drops the current
        /// content and turns scanning on for every tracker, so any marker can be found next.
        /// </summary>
        private void SetAppStateToScanning()
        {
            _appState = NAppState.SCANNING;
            
            if (_currentDigitalContent != null)
            {
                _currentDigitalContent.Hide();
                _currentDigitalContent = null;
            }

            SetEnableAllDigitalContents(false);
            SetScanningEnableAllDigitalContents(true);
            
            InfoView.SetVisible(false);
            ScanView.SetVisible(true);
        }

        private void SetAppStateToReady()
        {
            _appState = NAppState.READY;

            InfoView.SetVisible(false);
            ScanView.SetVisible(false);
        }

		/// <summary>
		/// Acts only from IDLE or SCANNING, so a content shown in READY stays on screen. Calling it
		/// while already SCANNING resets the views and the trackers.
		/// </summary>
		public void ContinueToApp()
		{
			if (_appState == NAppState.IDLE || _appState == NAppState.SCANNING)
				SetAppStateToScanning();
		}

		/// <summary>
		/// Scanning is paused on all trackers while the info view is open. ContinueToApp turns it
		/// back on.
		/// </summary>
		public void ShowInfo()
		{
			SetScanningEnableAllDigitalContents(false);

            if (_appState == NAppState.SCANNING)
                ScanView.SetVisible(false);

            ui.views.ViewManager.Instance.Show(ViewName.InfoView.ToString());
		}

        /// <summary>
        /// Pauses scanning in the same way as ShowInfo. The popup's OnHide calls ContinueToApp to
        /// resume.
        /// </summary>
        public void ShowDigitalContentPopup() 
        {
            SetScanningEnableAllDigitalContents(false);

            if (_appState == NAppState.SCANNING)
                ScanView.SetVisible(false);

            ui.popups.PopupManager.Instance.Show(PopupName.DigitalContentPopup.ToString());               
        }

        public void Clear()
        {
			SetAppState(NAppState.SCANNING);
        }

		/// <summary>
		/// When disabling, each content that is active and enabled is first moved back under its
		/// marker container, so none stays in static placement while hidden.
		/// </summary>
		public void SetEnableAllDigitalContents(bool value)
		{
			foreach (var item in DigitalContentList)
                {
                    if(item.isActiveAndEnabled && !value)
                        item.MoveOnMarker();
                    
					item.SetEnable(value);
                }
		}

		public void SetScanningEnableAllDigitalContents(bool value)
		{
			foreach (var item in DigitalContentList)
				item.SetScanningEnabled(value);
		}

		public DigitalContent GetDigitalContent(string id)
		{
			return DigitalContentList.Find(x => x.DC_ID == id);
		}

		/// <summary>
		/// Menu input is allowed only while the info view is closed. InfoView's OnShow and OnHide
		/// keep the flag up to date.
		/// </summary>
		public bool AllowUIMenuInteraction()
		{
			return ui.views.ViewManager.Instance.IsInfoViewOpen == false;
		}

        public bool AllowUIMenuInteractionForDigitalContent()
        {
            return _currentDigitalContent != null;
        }

		/// <summary>
		/// Subscribes once to every content's tracker in OnStart. RemoveEvents undoes this in
		/// OnDestroy.
		/// </summary>
		private void AddEvents()
		{
			foreach (var item in DigitalContentList)
			{
				item.Tracker.OnTrackObjecFound += OnTrackObjecFound;
				item.Tracker.OnTrackObjecLost += OnTrackObjecLost;
			}
		}

		private void RemoveEvents()
		{
			foreach (var item in DigitalContentList)
			{
				item.Tracker.OnTrackObjecFound -= OnTrackObjecFound;
				item.Tracker.OnTrackObjecLost -= OnTrackObjecLost;
			}
		}

        private void OnDestroy()
        {
            RemoveEvents();
        }
    }
}
