/*
 * Keeps the register data that a manager hands each UI and forwards SetData to the virtual
 * OnSetData, so subclasses handle data, showing and hiding in overrides.
 */
using UnityEngine;
using neptune.core;

namespace neptune.ui.core
{
    /// <summary>
    /// A UI that an NUIManager shows and hides. Show and Hide activate or deactivate its object,
    /// then call OnShow or OnHide.
    /// </summary>
    public class NUI : NBehaviour
    {
        protected NUIRegisterData _registerData;

        #region Properties

        public NUIRegisterData RegisterData
        {
            get { return this._registerData; }
        }

        #endregion

        #region Public Functions

        public void SetRegisterData(NUIRegisterData registerData)
        {
            this._registerData = registerData;
        }

        public void SetParent(GameObject parent)
        {
            // Passing false keeps the local position, rotation and scale rather than the world
            // placement.
            this.transform.SetParent(parent.transform, false);
        }

        public void SetData(object data)
        {
            this.OnSetData(data);
        }

        public void Show()
        {
            // Activating first wakes an object that has never been active, if its parents are
            // active, so its Awake runs before OnShow.
            this.gameObject.SetActive(true);
            this.OnShow();
        }

        public void Hide()
        {
            // OnHide runs with the object already inactive.
            this.gameObject.SetActive(false);
            this.OnHide();
        }

        #endregion

        #region Virtual Functions

        protected virtual void OnSetData(object data)
        {
        }

        protected virtual void OnShow()
        {
        }

        protected virtual void OnHide()
        {
        }

        #endregion
    }
}
