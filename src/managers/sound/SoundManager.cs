/*
 * Sound manager with a static Instance set in OnAwake. It allows playback only while the user's
 * SoundOn setting from DataManagers is true.
 */
using UnityEngine;
using neptune.managers;

namespace managers.sound
{
    public class SoundManager : NSoundManager 
    {
        public static SoundManager Instance { get { return _instance; } }
        private static SoundManager _instance = null;

        protected override void OnAwake ()
		{         
			base.OnAwake ();

            _instance = this;
		}

        protected override bool OnAllowPlay ()
        {
            return data.DataManagers.Instance.SettingsDataManager.UserDataCollection.AppSettingData.SoundOn;
        }
	}
}
