using neptune.ui.core;

namespace neptune.ui.view
{
    /// <summary>
    /// Shows the ShowOnStart views at start, and any registered view by name.
    /// </summary>
    public class NViewManager : NUIManager
    {
        #region Unity Functions

        protected override void OnStart()
        {
            base.OnStart();
            this.Init<NView>();
        }

        #endregion

        #region open / close

        public void Show(string name, object data = null)
        {
            this.ShowRequest<NView>(name, data);
        }

        protected override void OnShowRequest<T>(T ui)
        {
            // A view that is already open is shown again but stands once in the open list.
            if (this._openUIList.Contains(ui))
                ui.Show();
            else
                this.ShowAccept<T>(ui);
        }

        public void Hide(NView view)
        {
            this.HideRequest<NView>(view);
        }

        protected override void OnHideRequest<T>(T ui)
        {
            base.OnHideRequest<T>(ui);
            this.HideAccept<T>(ui);
        }

        #endregion
    }
}
