/*
 * Turns screen touches into swipe events while AllowCheckSwipe is set. Each frame Update scans
 * every touch. Began records the start time and position, and Canceled drops the gesture. Ended
 * fires OnNSwipe when the touch lasted less than MaxSwipeTime seconds and moved more than
 * MinSwipeDistance pixels. The reported direction follows the dominant axis of the movement.
 */
using UnityEngine;

namespace neptune.interaction
{
    public class NSwipe : MonoBehaviour
    {
        public delegate void NSwipeEvent(NSwipeDirection direction);

        /// <summary>
        /// The start time, position and flag are shared by all touches, so a second finger's Began
        /// replaces the first finger's start.
        /// </summary>
        private float _fingerStartTime;
        private Vector2 _fingerStartPosition = Vector2.zero;

        private bool _isSwipe;

        public float MaxSwipeTime = 0.5f;
        public float MinSwipeDistance = 50.0f;

        public bool AllowCheckSwipe = true;

        public event NSwipeEvent OnNSwipe;

        void Update()
        {
            if (this.AllowCheckSwipe)
            {
                this.CheckSwipe();
            }
        }

        void CheckSwipe()
        {
            if (Input.touchCount > 0)
            {
                foreach (var touch in Input.touches)
                {
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            this._isSwipe = true;
                            this._fingerStartTime = Time.time;
                            this._fingerStartPosition = touch.position;
                            break;

                        // Clearing the flag stops any swipe from firing until the next Began sets
                        // it again.
                        case TouchPhase.Canceled:
                            this._isSwipe = false;
                            break;

                        case TouchPhase.Ended:
                            // Example: a touch ending 0.3 s after Began and 120 px away passes the
                            // defaults of 0.5 s and 50 px.
                            float gestureTime = Time.time - this._fingerStartTime;
                            float gestureDist = (touch.position - this._fingerStartPosition).magnitude;

                            if (this._isSwipe && gestureTime < MaxSwipeTime && gestureDist > MinSwipeDistance)
                            {
                                Vector2 d = touch.position - this._fingerStartPosition;
                                Vector2 swipeD = this.GetAxis(d);

                                // GetAxis returns a unit vector on one axis only, so at most one
                                // of these two branches fires per swipe. For a movement of (80,
                                // -30) it gives (1, 0) and a Right event.
                                if (swipeD.x != 0f)
                                {
                                    NSwipeDirection direction = swipeD.x > 0f ? NSwipeDirection.Right : NSwipeDirection.Left;
                                    if(this.OnNSwipe != null)
                                        this.OnNSwipe(direction);
                                }

                                if (swipeD.y != 0f)
                                {
                                    NSwipeDirection direction = swipeD.y > 0f ? NSwipeDirection.Up : NSwipeDirection.Down;
                                    if (this.OnNSwipe != null)
                                        this.OnNSwipe(direction);
                                }
                            }
                            break;
                    }
                }
            }
        }

        Vector2 GetAxis(Vector2 direction)
        {
            // A tie where |x| equals |y| goes to the vertical axis. The passed distance check
            // keeps the chosen component nonzero, so the result is always plus or minus one on
            // that axis.
            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
            {
                return Vector2.right * Mathf.Sign(direction.x);
            }
            else
            {
                return Vector2.up * Mathf.Sign(direction.y);
            }
        }
    }
}
