/*
 * Popup manager with a static Instance set in OnAwake. Popups and their buttons use it to show and
 * close popups.
 */
using neptune.ui.popup;

namespace ui.popups
{
	public class PopupManager : NPopupManager
	{
		public static PopupManager Instance{ get { return _instance; } }
		private static PopupManager _instance = null;

		protected override void OnAwake()
		{
			base.OnAwake();

			_instance = this;
		}
	}
}
