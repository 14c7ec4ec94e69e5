/*
 * Progress bar that shows a clamped integer value by moving a Bar RectTransform sideways. Init
 * must run before SetValue, because it stores the range and records the bar's start x as its
 * negative width.
 */
using UnityEngine;
using neptune.util;

namespace neptune.ui.controls.progressBar
{
    public class NProgressBar : NControl
    {
        public GameObject Bar;

        private RectTransform _barRect;
        private float _initialBarX;

        private int _minValue;
        private int _maxValue = 100;
        private int _value;

        #region Properties

        public int Value
        {
            get { return this._value; }
        }

        #endregion

        #region Public Functions

        public void Init(int minValue, int maxValue)
        {
            this._minValue = minValue;
            this._maxValue = maxValue;

            this._barRect = this.Bar.GetComponent<RectTransform>();

            this.SetInitialBarX();
        }

        private void SetInitialBarX()
        {
            // The start x is the bar shifted left by its full width, which is the position for 0
            // percent.
            this._initialBarX = -this._barRect.sizeDelta.x;
        }

        public void SetValue(int targetValue)
        {
            // Out-of-range values are clamped, so Value stays within the range passed to Init.
            if (targetValue < this._minValue)
            {
                targetValue = this._minValue;
            }
            else if(targetValue > this._maxValue)
            {
                targetValue = this._maxValue;
            }

            this._value = targetValue;

            int p = NMath.GetPercentByMaxAndMin(targetValue, this._minValue, this._maxValue);
            // Example: a width of 200 gives a start x of -200. At p = 25, x is -200 - (25 * -200 /
            // 100) = -150, and at p = 100 it reaches 0.
            float xCal = this._initialBarX - (p * this._initialBarX / 100);

            Vector2 targetPos = new Vector2(xCal, this._barRect.transform.localPosition.y);
            this._barRect.anchoredPosition = targetPos;
        }

        #endregion
    }
}
