using neptune.ui.view;

namespace ui.views.scanView
{
    /// <summary>
    /// Shown while the app scans for a marker; AppManager shows and hides it with the app state.
    /// </summary>
    public class ScanView : NView
    {
    }
}
