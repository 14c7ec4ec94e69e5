using UnityEngine;
using data.digitalContent;

namespace data
{
    /// <summary>
    /// Loads the digital contents' list from the Resources file data/digitalContentData.
    /// </summary>
    public class DigitalContentDataManager
    {
        public DigitalContentDataCollection DataCollection;

        public DigitalContentDataManager()
        {
            DataCollection = JsonUtility.FromJson<DigitalContentDataCollection>(Resources.Load<TextAsset>("data/digitalContentData").text);
        }
    }
}
