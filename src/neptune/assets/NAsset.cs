using UnityEngine;

namespace neptune.assets
{
    /// <summary>
    /// Loads assets from the Resources folders.
    /// </summary>
    public static class NAsset
    {
        /// <summary>
        /// Null where no sprite has that path.
        /// </summary>
        public static Sprite GetSpriteFromPath(string path)
        {
            return Resources.Load<Sprite>(path);
        }
    }
}
