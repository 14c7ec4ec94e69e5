using System;

namespace neptune.ui.controls.carousel
{
    /// <summary>
    /// One item of an NCarousel; the carousel listens to its ItemSelectEvent.
    /// </summary>
    public class NCarouselItem : NControl
    {
        public event Action<NCarouselItem> ItemSelectEvent;
    }
}
