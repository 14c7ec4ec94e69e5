using UnityEngine;

namespace neptune.core
{
    /// <summary>
    /// Base for the framework's scripts. The engine's Awake and Start forward to the virtual
    /// OnAwake and OnStart, which subclasses override.
    /// </summary>
    public class NBehaviour : MonoBehaviour
    {
        #region Unity Functions

        void Awake()
        {
            this.OnAwake();
        }

        void Start()
        {
            this.OnStart();
        }

        #endregion

        #region Virtual Functions

        protected virtual void OnAwake()
        {
        }

        protected virtual void OnStart()
        {
        }

        #endregion
    }
}
