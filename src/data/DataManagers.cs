/*
 * Creates the settings and content data once, when this object wakes, and exposes them through a
 * static instance. Both are built in OnAwake, so readers must run after that Awake. A second
 * DataManagers object waking would overwrite Instance with fresh copies.
 */
using neptune.managers;

namespace data
{
    /// <summary>
    /// Singleton that loads and holds the app's data: the user's settings and the digital contents.
    /// </summary>
    public class DataManagers : NManager
    {
        public static DataManagers Instance { get { return _instance; } }
        private static DataManagers _instance = null;

        private SettingsDataManager _settingsDataManager;
        private DigitalContentDataManager _digitalContentDataManager;

        public SettingsDataManager SettingsDataManager { get { return _settingsDataManager; } }
        public DigitalContentDataManager DigitalContentDataManager { get { return _digitalContentDataManager; } }

        protected override void OnAwake()
        {
            base.OnAwake();

            _instance = this;

            _settingsDataManager = new SettingsDataManager();
            _digitalContentDataManager = new DigitalContentDataManager();
        }
    }
}
