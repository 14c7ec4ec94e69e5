/*
 * Carousel of content entries for the popup. SetData stores the list sorted by Order, and Init
 * builds one item per entry from ItemPrefab under ItemContainer, subscribing to each item's select
 * event. GetItem finds an item by its entry's Id.
 */
using neptune.core;
using neptune.ui.controls.carousel;
using System.Collections.Generic;
using UnityEngine;
using neptune.ui.popup;
using data.digitalContent;
using System.Linq;
using managers.digitalContent;

namespace ui.popups.digitalContentPopup
{
    public class DigitalContentPopupCarousel : NCarousel
    {
        public DigitalContentPopup DigitalContentPopup;

        private List<DigitalContentData> _dataList;

        protected override void OnSetData(object data)
        {
            base.OnSetData (data);

            // A value of any other type leaves _dataList null. A non-null list becomes a new list
            // sorted by Order in ascending order, so orders 3, 1, 2 become 1, 2, 3.
            _dataList = data as List<DigitalContentData>;

            if (_dataList != null)
                _dataList = _dataList.OrderBy(x => x.Order).ToList();
        }

        protected override void OnInit()
        {
            base.OnInit ();

            CreateItemList<List<DigitalContentData>, DigitalContentData>(_dataList);
        }

        protected override void AddItem<D>(D data)
        {
            // Passing false to SetParent keeps the prefab's local layout instead of its world
            // position.
            var item = Instantiate(ItemPrefab) as DigitalContentPopupCarouselItem;
            item.transform.SetParent(ItemContainer.transform, false);


            item.ItemSelectEvent += OnSelectItem;
			item.SetData(data as DigitalContentData);

            _itemList.Add(item);
        }

        protected override void RemoveItem<T>(T item)
        {
            item.ItemSelectEvent -= OnSelectItem;
        }
        
        /// <summary>
        /// Searches the items one by one and returns null when no Id matches. The foreach cast
        /// expects every item to be a DigitalContentPopupCarouselItem.
        /// </summary>
        public DigitalContentPopupCarouselItem GetItem(DigitalContentData data)
        {
            foreach (DigitalContentPopupCarouselItem item in ItemList) 
            {
                if(item.DigitalContentData.Id == data.Id)
                    return item;
            }

            return null;
        }

        public void OnSelectItem(NCarouselItem item)
        {
            
        }

    }
}
