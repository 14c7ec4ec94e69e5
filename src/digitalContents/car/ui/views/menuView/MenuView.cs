/*
 * Button bar for the car viewer. Clicks on the previous, next, colour, doors and engine buttons go
 * to the assigned CarManager, and the bar changes which buttons show to suit the current Car.
 * Listeners are added once in OnAwake through Init and AddEvents and removed in OnDestroy, so
 * every button field must be assigned before the view wakes. SetButtons should be called whenever
 * the displayed car changes, so the doors toggle stays in step with the car's door state.
 */
using UnityEngine;
using UnityEngine.UI;
using neptune.ui.view;
using neptune.ui.controls.toggle;
using neptune.ui.controls.button;
using neptune.assets;
using managers.sound;

namespace digitalContents.car.ui.views.menuView
{
	public class MenuView : NView 
	{ 	
		public CarManager CarManager;

		public Button BtnPrev, BtnNext, BtnChangeColor;
		public NButtonToggle BtnDoors;
		public Button BtnStartEngine;

        protected override void OnAwake ()
		{         
			base.OnAwake ();

            Init();
		}

		private void Init()
		{
			AddEvents();
		}

		/// <summary>
		/// Shows or hides all five buttons together, whatever the car model. A later SetButtons
		/// call can switch single buttons back on.
		/// </summary>
		public void SetEnable(bool enable)
		{			
			BtnPrev.gameObject.SetActive(enable);
			BtnNext.gameObject.SetActive(enable);
			BtnChangeColor.gameObject.SetActive(enable);
			BtnDoors.gameObject.SetActive(enable);
			BtnStartEngine.gameObject.SetActive(enable);
		}

		private void OnBtnPrevClick()
		{
			CarManager.SelectPrevCar();
		}

		private void OnBtnNextClick()
		{
			CarManager.SelectNextCar();
		}

		/// <summary>
		/// The toggle's Selected value after the change picks the action: selected opens the doors
		/// and deselected closes them.
		/// </summary>
		private void OnBtnDoorsToogle(NToggle obj)
		{
			if (obj.Selected)
				CarManager.OpenDoors();
			else 
				CarManager.CloseDoors();
		}

        private void OnBtnChangeColorClick()
        {
            CarManager.SelectNextColor();
        }

		private void OnBtnStartEngineClick()
		{
			CarManager.StartEngine ();
		}

		/// <summary>
		/// Only F612 and F458 change button visibility, and F458 hides the doors toggle. Any other
		/// model keeps whatever visibility the buttons already had.
		/// </summary>
		public void SetButtons(Car car)
		{
			switch (car.Model)
			{
				case CarModel.F612:
                    BtnChangeColor.gameObject.SetActive(true);
                    BtnDoors.SetVisible(true);
					BtnStartEngine.gameObject.SetActive(true);
					break;
                case CarModel.F458:
                    BtnChangeColor.gameObject.SetActive(true);
					BtnDoors.SetVisible(false);
					BtnStartEngine.gameObject.SetActive(true);
					break;
				default:
					break;
			}

			// This runs for every model, including F458 where the toggle is hidden, so the
			// toggle's selected state always mirrors the car's DoorState.
			if (car.DoorState == DoorState.Open)
                BtnDoors.SetSelected(true, true);
			else 
                BtnDoors.SetSelected(false, true);
		}

		private void AddEvents()
		{
			BtnPrev.onClick.AddListener(OnBtnPrevClick);
			BtnNext.onClick.AddListener(OnBtnNextClick);
			BtnDoors.NToggleEvent += OnBtnDoorsToogle;
            BtnChangeColor.onClick.AddListener(OnBtnChangeColorClick);
			BtnStartEngine.onClick.AddListener(OnBtnStartEngineClick);
		}

		/// <summary>
		/// Matches AddEvents one for one, so no button keeps a handler that points at this
		/// destroyed view.
		/// </summary>
		private void RemoveEvents()
		{
			BtnPrev.onClick.RemoveListener(OnBtnPrevClick);
			BtnNext.onClick.RemoveListener(OnBtnNextClick);
			BtnDoors.NToggleEvent -= OnBtnDoorsToogle;
            BtnChangeColor.onClick.RemoveListener(OnBtnChangeColorClick);
			BtnStartEngine.onClick.RemoveListener(OnBtnStartEngineClick);
		}

		private void OnDestroy() 
		{
			RemoveEvents();
		}
	}
}
