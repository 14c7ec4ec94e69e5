/*
 * Connects the main menu's two toggles and two buttons to AppManager: the toggles open the info
 * view, one button opens the content popup and the other clears. Each handler asks AppManager for
 * permission first and plays the click sound only when it goes ahead. Listeners are added in
 * OnAwake and removed in OnDestroy, so the button fields must be set before the object wakes.
 */
using UnityEngine.UI;
using neptune.ui.view;
using neptune.ui.controls.toggle;
using neptune.ui.controls.button;
using managers.app;
using managers.sound;

namespace ui.views.mainMenuView
{
    /// <summary>
    /// The main menu. BtnLogo and BtnInfo open the info view in the states that InfoView leaves
    /// them in; every button does nothing while the info view is open.
    /// </summary>
    public class MainMenuView : NView
    {
        public NButtonToggle BtnLogo, BtnInfo;
        public Button BtnDigitalContent, BtnClear;

        protected override void OnAwake()
        {
            base.OnAwake();

            AddEvents();
        }

        private void OnBtnLogoToggle(NToggle obj)
        {
            // The two toggles trigger ShowInfo on opposite changes: logo when it becomes
            // unselected, info when it becomes selected.
            if (obj.Selected == false)
                ShowInfo();
        }

        private void OnBtnInfoToggle(NToggle obj)
        {
            if (obj.Selected)
                ShowInfo();
        }

        private void ShowInfo()
        {
            if (!AppManager.Instance.AllowUIMenuInteraction())
                return;

            SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

            AppManager.Instance.ShowInfo();
        }

        private void OnBtnDigitalContentClick()
        {
            if (!AppManager.Instance.AllowUIMenuInteraction())
                return;

            SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

            AppManager.Instance.ShowDigitalContentPopup();
        }

        /// <summary>
        /// Clears only while a content is shown.
        /// </summary>
        private void OnBtnClearClick()
        {
            // Short-circuit: the content check runs only when menu interaction is allowed at all.
            if (!AppManager.Instance.AllowUIMenuInteraction() || !AppManager.Instance.AllowUIMenuInteractionForDigitalContent())
                return;

            SoundManager.Instance.Play(SoundName.ButtonClick.ToString());

            AppManager.Instance.Clear();
        }

        private void AddEvents()
        {
            BtnLogo.NToggleEvent += OnBtnLogoToggle;
            BtnInfo.NToggleEvent += OnBtnInfoToggle;
            BtnDigitalContent.onClick.AddListener(OnBtnDigitalContentClick);
            BtnClear.onClick.AddListener(OnBtnClearClick);
        }

        private void RemoveEvents()
        {
            BtnLogo.NToggleEvent -= OnBtnLogoToggle;
            BtnInfo.NToggleEvent -= OnBtnInfoToggle;
            BtnDigitalContent.onClick.RemoveListener(OnBtnDigitalContentClick);
            BtnClear.onClick.RemoveListener(OnBtnClearClick);
        }

        /// <summary>
        /// Unity calls OnDestroy only on objects that were once active, which is also when OnAwake
        /// added the listeners.
        /// </summary>
        private void OnDestroy()
        {
            RemoveEvents();
        }
    }
}
