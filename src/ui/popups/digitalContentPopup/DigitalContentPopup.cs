/*
 * Popup that lists content entries in a carousel. When data is set, it fills the carousel with the
 * entries whose EnableInPopup is true, or clears it if none qualify. Hiding the popup hands
 * control to AppManager.ContinueToApp, which resumes scanning only from IDLE or SCANNING.
 */
using neptune.ui.popup;
using data;
using managers.app;

namespace ui.popups.digitalContentPopup
{
    public class DigitalContentPopup : NPopup
    {
        public DigitalContentPopupCarousel DigitalContentCarousel;

        protected override void OnAwake()
        {
            base.OnAwake();

            AddEvents();
        }

        protected override void OnSetData(object data)
        {
            base.OnSetData(data);

            SetCarousel();
        }

        /// <summary>
        /// The list is read from DigitalContentDataManager each time; the data passed to OnSetData
        /// is not used. SetData must come before Init, because Init builds the items from the
        /// stored list.
        /// </summary>
        public void SetCarousel() 
        {
            var list = DataManagers.Instance.DigitalContentDataManager.DataCollection.DataList.FindAll(x => x.EnableInPopup == true);

            if (list.Count == 0)
            {
                DigitalContentCarousel.Clear();
                return;
            }

            DigitalContentCarousel.SetData(list);
            DigitalContentCarousel.Init();
        }

        protected override void OnHide()
        {
         	AppManager.Instance.ContinueToApp();   
        }

        private void AddEvents()
        {
			
        }

        private void RemoveEvents()
        {
			
        }

        private void OnDestroy()
        {
            RemoveEvents();
        }
    }
}
