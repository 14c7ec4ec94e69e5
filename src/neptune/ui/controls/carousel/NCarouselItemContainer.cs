/*
 * Container that requires a ContentSizeFitter; Clear destroys every child GameObject through the
 * Transform extension.
 */
using UnityEngine;
using UnityEngine.UI;
using neptune.core;
using neptune.util;

namespace neptune.ui.controls.carousel
{
    [RequireComponent(typeof(ContentSizeFitter))]
    public class NCarouselItemContainer : NBehaviour
    {
        public void Clear()
        {
            this.transform.Clear();
        }
    }
}
