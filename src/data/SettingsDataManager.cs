using System;

namespace data
{
    /// <summary>
    /// The user's settings, at their defaults for each run.
    /// </summary>
    public class SettingsDataManager
    {
        public UserDataCollection UserDataCollection = new UserDataCollection();
    }

    [Serializable]
    public class UserDataCollection
    {
        public AppSettingData AppSettingData = new AppSettingData();
    }

    [Serializable]
    public class AppSettingData
    {
        public bool SoundOn = true;
    }
}
