/*
 * Shows one car of CarList at a time and acts on it: switching cars with wrap-around, cycling the
 * body material, tweening the doors and playing the engine sound. The DigitalContent base calls
 * OnInit, OnSetEnable and OnShow. The menu is given the current car on show and after every
 * switch, so its buttons match that car.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using managers.digitalContent;
using managers.sound;
using digitalContents.car.ui.views.menuView;

namespace digitalContents.car
{
    /// <summary>
    /// The car showroom content: one car of CarList shown at a time, driven by its MenuView, which
    /// follows the content's enable and show.
    /// </summary>
    public class CarManager : DigitalContent
    {
        public MenuView MenuView;
        public List<Car> CarList;

        private int _carIndex;

        /// <summary>
        /// CarList must hold at least one car; with none, the modulo in SelectCar divides by zero.
        /// </summary>
        public Car CurrentCar { get { return CarList[_carIndex]; } }

        protected override void OnInit()
        {
            base.OnInit();

            SelectCar(_carIndex);
        }

        protected override void OnSetEnable(bool value)
        {
            MenuView.SetEnable(value);
        }

        protected override void OnShow(DCRunningState dcRunningState)
        {
            MenuView.SetButtons(CurrentCar);
        }

        /// <summary>
        /// Hide has already hidden the model and, through OnSetEnable, the menu.
        /// </summary>
        protected override void OnHide()
        {
        }

        public void SelectPrevCar()
        {
            SelectCar(_carIndex - 1);
            MenuView.SetButtons(CurrentCar);
        }

        public void SelectNextCar()
        {
            SelectCar(_carIndex + 1);
            MenuView.SetButtons(CurrentCar);
        }

        private void SelectCar(int index)
        {
            // Adding Count before the modulo wraps a step below zero. With 2 cars, -1 gives
            // (-1+2)%2 = 1 and 2 gives 0.
            _carIndex = (index + CarList.Count) % CarList.Count;

            for (int i = 0; i < CarList.Count; i++)
                CarList[i].gameObject.SetActive(i == _carIndex);
        }

        public void SelectNextColor()
        {
            var car = CurrentCar;
            // For example, with 2 materials, index 1 wraps to 0.
            car.MaterialIndex = (car.MaterialIndex + 1) % car.MaterialList.Count;
            car.Body.material = car.MaterialList[car.MaterialIndex];
        }

        public void OpenDoors()
        {
            SetDoors(DoorState.Open, CurrentCar.DoorOpenAngle);
        }

        public void CloseDoors()
        {
            SetDoors(DoorState.Close, Vector3.zero);
        }

        private void SetDoors(DoorState doorState, Vector3 angle)
        {
            // The state is set at once, before the half-second rotation tween below finishes.
            CurrentCar.DoorState = doorState;

            foreach (var door in CurrentCar.DoorList)
                door.DOLocalRotate(angle, 0.5f);
        }

        public void StartEngine()
        {
            SoundManager.Instance.Play(SoundName.StartEngine.ToString());
        }
    }
}
