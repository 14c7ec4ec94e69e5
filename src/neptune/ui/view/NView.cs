using neptune.ui.core;

namespace neptune.ui.view
{
    /// <summary>
    /// A view. SetVisible goes through Show and Hide, so OnShow and OnHide follow every path.
    /// </summary>
    public class NView : NUI
    {
        public void SetVisible(bool value)
        {
            if (value)
                this.Show();
            else
                this.Hide();
        }
    }
}
