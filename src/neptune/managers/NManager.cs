/*
 * Base manager whose SetEnable forwards to OnSetEnable, an empty hook that subclasses override.
 */
using UnityEngine;

namespace neptune.managers
{
    public class NManager : neptune.core.NBehaviour
    {
        public void SetEnable(bool value)
        {
            this.OnSetEnable(value);
        }

        protected virtual void OnSetEnable(bool value)
        {
            
        }
    }
}
