using System;
using System.Collections.Generic;

namespace data.digitalContent
{
    /// <summary>
    /// One digital content as the popup lists it. Keyword is the DC_ID of its content and marker.
    /// </summary>
    [Serializable]
    public class DigitalContentData
    {
        public int Id;
        public string Name;
        public string Info;
        public string SpriteName;
        public string MarkerUrl;
        public string Keyword;
        public bool EnableInPopup;
        public int Order;
    }

    [Serializable]
    public class DigitalContentDataCollection
    {
        public List<DigitalContentData> DataList;
    }
}
