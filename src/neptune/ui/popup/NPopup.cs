/*
 * Memberless NUI subtype that NPopupManager uses as its popup type.
 */
using UnityEngine;
using neptune.core;
using neptune.ui.core;

namespace neptune.ui.popup
{
    public class NPopup : NUI
	{
	}
}
