/*
 * View manager with a static Instance set in OnAwake. It also holds the IsInfoViewOpen flag, which
 * InfoView sets and AppManager reads to block menu interaction.
 */
using neptune.ui.view;

namespace ui.views
{
	public class ViewManager : NViewManager
	{		
		public static ViewManager Instance{ get { return _instance; } }
		private static ViewManager _instance = null;

		private bool _isInfoViewOpen = false;
		public bool IsInfoViewOpen{ get { return _isInfoViewOpen; } set { _isInfoViewOpen = value; } }

        protected override void OnAwake ()
		{         
			base.OnAwake ();

			_instance = this;
		}
	}
}
