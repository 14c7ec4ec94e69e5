/*
 * Base game behaviour that keeps a Running or Paused state and turns Unity's pause and quit
 * callbacks into overridable hooks. The state is set to Running on awake and changes only in
 * OnGamePause. StartNewGame and ContinueGame only forward to empty virtual hooks that subclasses
 * fill in.
 */
using UnityEngine;

namespace neptune.game
{
    public class NGame : neptune.core.NBehaviour
    {
        protected NGameState _state;

        #region Unity Functions

        protected override void OnAwake()
        {
            this._state = NGameState.Running;
        }

        #endregion

        #region Properties

        public NGameState State
        {
            get { return this._state; }
        }

        #endregion

        #region Public Functions

        public void StartNewGame()
        {
            this.OnStartNewGame();
        }

        protected virtual void OnStartNewGame()
        {
        }

        public void ContinueGame()
        {
            this.OnContinueGame();
        }

        protected virtual void OnContinueGame()
        {
        }

        void OnApplicationPause(bool paused)
        {
            this.OnGamePause(paused);
        }

        /// <summary>
        /// An override that does not call base leaves State unchanged on pause and resume.
        /// </summary>
        protected virtual void OnGamePause(bool paused)
        {
            this._state = paused ? NGameState.Paused : NGameState.Running;
        }

        public void QuitGame()
        {
            // Unity ignores Application.Quit in the editor, so OnGameQuit fires only in a built
            // player.
            Application.Quit();
        }

        void OnApplicationQuit()
        {
            this.OnGameQuit();
        }

        protected virtual void OnGameQuit() { }

        #endregion
    }
}
