/*
 * Manager that shows and hides registered NUI views on a Canvas in two steps. ShowRequest finds
 * the registration entry by name and gets the view: Instance mode uses the registered object
 * itself, and other modes Instantiate a copy. It then sets the parent and data and passes the view
 * to the OnShowRequest hook. A subclass calls ShowAccept from there to show the view and add it to
 * the open list. Hiding runs the same way through HideRequest, OnHideRequest and HideAccept, which
 * also destroys Prefab copies. OnStart caches the canvas size delta.
 */
using System;
using System.Collections.Generic;
using neptune.core;
using UnityEngine;
using UnityEngine.UI;

namespace neptune.ui.core
{
    /// <summary>
    /// One registration entry per view, serializable for the Inspector list; lookups match the
    /// view's GameObject name.
    /// </summary>
    [Serializable]
    public class NUIRegisterData
    {
        public NUI NUI;
        public GameObject Parent;
        public bool ShowOnStart;
        public bool IsSingle;
        public NUICreationMode CreationMode = NUICreationMode.Instance;

        public NUIRegisterData()
        {
        }
    }

    public class NUIManager : NBehaviour
    {
        public Canvas Canvas;

        protected RectTransform _canvasRectTransform;
        protected Vector2 _canvasSizeDelta;

        public List<NUIRegisterData> RegisterDataList = new List<NUIRegisterData>();

        protected List<NUI> _waitingUIList = new List<NUI>();
        protected List<NUI> _openUIList = new List<NUI>();

        #region Unity Functions

        protected override void OnStart()
        {
            base.OnStart();

            this._canvasRectTransform = this.Canvas.GetComponent<RectTransform>();
            this._canvasSizeDelta = this._canvasRectTransform.sizeDelta;
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// T only types the request. Each ShowOnStart entry is requested by its object's name, in
        /// list order.
        /// </summary>
        protected void Init<T>() where T : NUI
        {
            foreach (var item in this.RegisterDataList)
            {
                if (item.ShowOnStart)
                {
                    this.ShowRequest<T>(item.NUI.name);
                }
            }
        }

        protected T CreateUI<T>(NUIRegisterData registerData)
            where T : NUI
        {
            // Instance mode reuses the registered object, so a second request returns the same
            // view. Other modes create a fresh copy each time.
            if (registerData.CreationMode == NUICreationMode.Instance)
            {
                return registerData.NUI as T;
            }
            else
            {
                return Instantiate(registerData.NUI) as T;
            }
        }

        protected void ShowRequest<T>(string name, object data = null)
            where T : NUI
        {
            // An unknown name returns null here, and CreateUI then throws on registerData.
            NUIRegisterData registerData = this.GetRegisterData(name);
            T ui = this.CreateUI<T>(registerData);

            ui.SetRegisterData(registerData);

            // Without a Parent, the view is not reparented.
            if (registerData.Parent != null)
                ui.SetParent(registerData.Parent);

            ui.SetData(data);

            this.OnShowRequest<T>(ui);
        }

        protected virtual void OnShowRequest<T>(T ui) where T : NUI
        {
        }

        protected void ShowAccept<T>(T ui)
            where T : NUI
        {
            ui.Show();
            this._openUIList.Add(ui);
        }

        protected void HideRequest<T>(T ui)
            where T : NUI
        {
            this.OnHideRequest<T>(ui);
        }

        protected virtual void OnHideRequest<T>(T ui)
            where T : NUI
        {
        }

        protected void HideAccept<T>(T ui) where T : NUI
        {
            // The view is taken off the open list before it hides, so a destroyed Prefab copy
            // leaves no entry behind.
            this._openUIList.Remove(ui);
            ui.Hide();

            if (ui.RegisterData.CreationMode == NUICreationMode.Prefab)
            {
                Destroy(ui.gameObject);
            }
        }

        #endregion

        #region Public Functions

        public T GetUI<T>() where T : NUI
        {
            // This looks up the type's simple name, so the registered object must be named like
            // the class; a missing entry throws.
            return this.GetRegisterData(typeof(T).Name).NUI as T;
        }

        public NUIRegisterData GetRegisterData(string name)
        {
            // Names are compared in lowercase, so MainPopup and mainpopup match. The first match
            // wins, and a null name throws.
            return this.RegisterDataList.Find(x => x.NUI.name.ToLower() == name.ToLower());
        }

        public int GetWaitingCount()
        {
            return this._waitingUIList.Count;
        }

        public int GetOpenCount()
        {
            return this._openUIList.Count;
        }

        #endregion
    }
}
