using System.Collections.Generic;

namespace neptune.ui.controls.carousel
{
    /// <summary>
    /// A list of items cloned from ItemPrefab into ItemContainer. Subclasses make each item in
    /// AddItem and unhook it in RemoveItem.
    /// </summary>
    public class NCarousel : NControl
    {
        public NCarouselItem ItemPrefab;
        public NCarouselItemContainer ItemContainer;

        protected List<NCarouselItem> _itemList = new List<NCarouselItem>();

        #region Properties

        public List<NCarouselItem> ItemList
        {
            get { return this._itemList; }
        }

        #endregion

        #region Public Functions

        public void SetData(object data)
        {
            this.OnSetData(data);
        }

        public void Init()
        {
            this.OnInit();
        }

        /// <summary>
        /// The items leave the list at once; their objects go at the end of the frame.
        /// </summary>
        public void Clear()
        {
            foreach (var item in this._itemList)
            {
                this.RemoveItem(item);
            }

            this._itemList.Clear();
            this.ItemContainer.Clear();
        }

        #endregion

        #region Protected Functions

        protected void CreateItemList<L, D>(L list) where L : IEnumerable<D>
        {
            this.Clear();

            foreach (var data in list)
            {
                this.AddItem<D>(data);
            }
        }

        #endregion

        #region Virtual Functions

        protected virtual void OnSetData(object data)
        {
        }

        protected virtual void OnInit()
        {
        }

        protected virtual void AddItem<D>(D data)
        {
        }

        protected virtual void RemoveItem<T>(T item) where T : NCarouselItem
        {
        }

        #endregion
    }
}
