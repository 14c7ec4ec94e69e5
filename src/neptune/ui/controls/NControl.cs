using neptune.core;

namespace neptune.ui.controls
{
    /// <summary>
    /// Base for controls: SetVisible activates or deactivates the object, and SetInteractible
    /// forwards to OnSetInteractible.
    /// </summary>
    public class NControl : NBehaviour
    {
        #region Public Functions

        public void SetVisible(bool value)
        {
            this.gameObject.SetActive(value);
        }

        public void SetInteractible(bool value)
        {
            this.OnSetInteractible(value);
        }

        #endregion

        #region Virtual Functions

        protected virtual void OnSetInteractible(bool value)
        {
        }

        #endregion
    }
}
