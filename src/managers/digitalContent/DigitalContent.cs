/*
 * Base component for one AR content item. It keeps a DCObject that can sit under either a marker
 * container or a static container, and it turns the renderers and canvases under DCModel on and
 * off. Init records DCObject's starting local transform as the marker placement and then hides the
 * model. Subclasses add behaviour through the On* hooks, and must override OnShow and OnHide
 * because the base versions throw. AppManager drives this class through SetEnable,
 * SetScanningEnabled, Show, Hide, StartIntro and MoveOnMarker.
 */
using System;
using UnityEngine;
using DG.Tweening;
using neptune.managers;
using neptune.arKit.components.tracker;
using neptune.core;

namespace managers.digitalContent
{
    public class DigitalContent : NBehaviour 
    {
        /// <summary>
        /// AppManager compares this identifier with the trackable's DC_ID.
        /// </summary>
        public string DC_ID;
		public GameObject DCObject;
        public GameObject DCModel;
        public NTracker Tracker;
        public DigitalContentContainer DCContainerMarker, DCContainerStatic;

        public DCRunningType RunningType;
        /// <summary>
        /// The last state passed to Show. AppManager reads it to decide whether to accept a marker
        /// found again while in READY.
        /// </summary>
        private DCRunningState _runningState;

        public DCRunningState RunningState { get { return _runningState; } }

        private DigitalContentTransform _dcObjectMarkerTransform;
        public DigitalContentTransform DCObjectMarkerTransform { get { return _dcObjectMarkerTransform; } }

        /// <summary>
        /// The static placement is set in the inspector, while the marker placement is captured at
        /// runtime in Init.
        /// </summary>
        public DigitalContentTransform DCObjectStaticTransform;
        public bool SmoothCameraActive = true;

        protected override void OnAwake ()
        {
            base.OnAwake();

            Init();
        }

        private void Init() 
        {
            // The values are copied from DCObject's local transform when the component wakes, so
            // later moves do not change the stored marker placement.
            _dcObjectMarkerTransform = new DigitalContentTransform();
            _dcObjectMarkerTransform.Position = new Vector3(DCObject.transform.localPosition.x, DCObject.transform.localPosition.y, DCObject.transform.localPosition.z);
            _dcObjectMarkerTransform.Rotation = new Vector3(DCObject.transform.localEulerAngles.x, DCObject.transform.localEulerAngles.y, DCObject.transform.localEulerAngles.z);
            _dcObjectMarkerTransform.Scale = new Vector3(DCObject.transform.localScale.x, DCObject.transform.localScale.y, DCObject.transform.localScale.z);
            
            SetEnable(false);

            OnInit();
        }

        protected virtual void OnInit()
        {
            
        }

        /// <summary>
        /// Visits every transform under DCModel, inactive ones included, and sets enabled on each
        /// MeshRenderer, SpriteRenderer and Canvas it finds. The GameObjects themselves stay active
        /// while the content is hidden.
        /// </summary>
        public void SetEnable(bool value)
        {
            var transforms = DCModel.GetComponentsInChildren<Transform>(true);

            foreach (var t in transforms)
            {
                if (t.gameObject.GetComponent<MeshRenderer>())
                    t.gameObject.GetComponent<MeshRenderer>().enabled = value;

				if (t.gameObject.GetComponent<SpriteRenderer>())
					t.gameObject.GetComponent<SpriteRenderer>().enabled = value;
                
                if(t.gameObject.GetComponent<Canvas>())
                    t.gameObject.GetComponent<Canvas>().enabled = value;
            }

            OnSetEnable(value);
        }
        
        protected virtual void OnSetEnable(bool value)
        {
            
        }

        public void SetScanningEnabled(bool value)
        {
            Tracker.SetScanningEnabled(value);
        }

        public void StartIntro()
        {
            OnStartIntro();
        }

        protected virtual void OnStartIntro()
        {
        }

        protected void EndIntro()
        {
            OnEndIntro();
        }

        protected virtual void OnEndIntro()
        {
        }

        /// <summary>
        /// For MarkerAndStatic, the state picks the container. OnlyMarker always goes to the
        /// marker, and any other running type is not moved. Rendering is switched on after the move
        /// starts, and then the subclass hook runs.
        /// </summary>
        public void Show(DCRunningState dcRunningState) 
        {
            _runningState = dcRunningState;

            if (RunningType == DCRunningType.MarkerAndStatic)
            {
                if(_runningState == DCRunningState.Marker)
                    MoveOnMarker();

                else if(_runningState == DCRunningState.Static)
                    MoveOnStatic();
            }
			else if (RunningType == DCRunningType.OnlyMarker)
			{
				MoveOnMarker();
			}

            SetEnable(true);            

            OnShow(dcRunningState);
        }

        /// <summary>
        /// SetParent keeps the world position, so the object glides from where it was to the stored
        /// local position and rotation over 0.35 seconds. Scale jumps at once.
        /// </summary>
        public void MoveOnMarker()
        {
            DCObject.transform.SetParent(DCContainerMarker.transform);
            DCObject.transform.localScale = new Vector3(_dcObjectMarkerTransform.Scale.x, _dcObjectMarkerTransform.Scale.y, _dcObjectMarkerTransform.Scale.z);
            DCObject.transform.DOLocalMove(_dcObjectMarkerTransform.Position, 0.35f);
            DCObject.transform.DOLocalRotate(_dcObjectMarkerTransform.Rotation, 0.35f);
        }

        /// <summary>
        /// Works like MoveOnMarker, but uses the inspector-set static transform under
        /// DCContainerStatic.
        /// </summary>
        public void MoveOnStatic()
        {
			DCObject.transform.SetParent(DCContainerStatic.transform);
            DCObject.transform.localScale = new Vector3(DCObjectStaticTransform.Scale.x, DCObjectStaticTransform.Scale.y, DCObjectStaticTransform.Scale.z);
            DCObject.transform.DOLocalMove(DCObjectStaticTransform.Position, 0.35f);
            DCObject.transform.DOLocalRotate(DCObjectStaticTransform.Rotation, 0.35f);
        }

        protected virtual void OnShow(DCRunningState dcRunningState)
        {
            throw new Exception("OnShow must be override!");
        }

        /// <summary>
        /// Rendering is turned off before the OnHide hook runs.
        /// </summary>
        public void Hide()
        {
            SetEnable(false);

            OnHide();
        }

        protected virtual void OnHide()
        {
            throw new Exception("OnHide must be override!");
        }
    }

    /// <summary>
    /// Marked Serializable so it can be edited in the inspector as DCObjectStaticTransform. Scale
    /// defaults to one on each axis.
    /// </summary>
    [Serializable]
    public class DigitalContentTransform
    {
        public Vector3 Position;
        public Vector3 Rotation;
		public Vector3 Scale = new Vector3(1,1,1);
    }
} 
