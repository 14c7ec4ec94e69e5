using System.Collections.Generic;
using UnityEngine;

namespace neptune.managers
{
    /// <summary>
    /// Plays the clip of AudioClipList with the given name on AudioSource, when OnAllowPlay allows
    /// it.
    /// </summary>
    public class NSoundManager : NManager
    {
        public AudioSource AudioSource;
        public List<AudioClip> AudioClipList = new List<AudioClip>();

        #region Public Functions

        public void Play(string name)
        {
            if (!this.OnAllowPlay())
                return;

            AudioClip clip = this.AudioClipList.Find(x => x.name == name);

            if (clip != null)
                this.AudioSource.PlayOneShot(clip);
        }

        #endregion

        #region Virtual Functions

        protected virtual bool OnAllowPlay()
        {
            return true;
        }

        #endregion
    }
}
