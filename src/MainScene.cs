/*
 * Builds the app's whole scene tree in code and returns its root, which the caller keeps for
 * lookups. Load makes the managers, two car contents, the UI canvas with its views and popups, and
 * a hidden carousel item prefab, then sets every reference field by hand. The helpers
 * AddCarManager, AddCar, AddToggle and AddItemPrefab each return the component they wired, and
 * every object comes from the two Add overloads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using neptune.ui.core;
using neptune.ui.controls.button;
using neptune.ui.controls.carousel;
using neptune.arKit.components.tracker;
using managers.app;
using managers.digitalContent;
using managers.sound;
using data;
using digitalContents.car;
using digitalContents.car.ui.views.menuView;
using ui.views;
using ui.views.infoView;
using ui.views.scanView;
using ui.views.mainMenuView;
using ui.popups;
using ui.popups.digitalContentPopup;

/// <summary>
/// The app's scene, made in code as the engine would load it: every object is made under an
/// inactive root and wired, then the root is activated, so that every Awake runs after the wiring.
/// </summary>
public static class MainScene
{
    public static GameObject Load()
    {
        var root = new GameObject("MainScene");
        root.SetActive(false);

        var appManager = Add<AppManager>("AppManager", root);
        Add<DataManagers>("DataManagers", root);
        var soundManager = Add<SoundManager>("SoundManager", root);
        // The source goes on the SoundManager's own object, because Add<T> would make a new child
        // object for it.
        soundManager.AudioSource = soundManager.gameObject.AddComponent<AudioSource>();
        // One clip per SoundName value, named by its ToString, so
        // Play(SoundName.StartEngine.ToString()) finds the clip named "StartEngine" by name.
        foreach (SoundName soundName in System.Enum.GetValues(typeof(SoundName)))
            soundManager.AudioClipList.Add(new AudioClip { name = soundName.ToString() });

        // The data file's Keywords name these DC_IDs.
        appManager.DigitalContentList = new List<DigitalContent>
        {
            AddCarManager("showroom", DCRunningType.MarkerAndStatic, root),
            AddCarManager("garage", DCRunningType.OnlyMarker, root)
        };

        // Passing a size makes a RectTransform object; 1080 by 1920 becomes the canvas rect's
        // sizeDelta.
        var canvas = Add<Canvas>("UI", root, new Vector2(1080, 1920));

        // MainMenuView is not in the ViewManager's register list; InfoView gets a reference to it
        // below.
        var mainMenuView = Add<MainMenuView>("MainMenuView", canvas);
        mainMenuView.BtnLogo = AddToggle("BtnLogo", mainMenuView);
        mainMenuView.BtnInfo = AddToggle("BtnInfo", mainMenuView);
        mainMenuView.BtnDigitalContent = Add<Button>("BtnDigitalContent", mainMenuView);
        mainMenuView.BtnClear = Add<Button>("BtnClear", mainMenuView);

        // The chained assignment stores the view in AppManager and keeps it in a local for the
        // wiring that follows.
        var scanView = appManager.ScanView = Add<ScanView>("ScanView", canvas);
        Add<Text>("TxtScan", scanView).text = "Point the camera at a car marker";

        var infoView = appManager.InfoView = Add<InfoView>("InfoView", canvas);
        Add<Text>("TxtInfo", infoView).text = "Scan a printed marker to see its cars, or pick a content from the menu";
        infoView.BtnContinue = Add<Button>("BtnContinue", infoView);
        infoView.MainMenuView = mainMenuView;
        infoView.ScanView = scanView;

        var viewManager = Add<ViewManager>("ViewManager", canvas);
        viewManager.Canvas = canvas;
        // InfoView is the only view registered here, and ShowOnStart marks it for the manager's
        // start-up show. Its object name must match ViewName.InfoView.
        viewManager.RegisterDataList.Add(new NUIRegisterData { NUI = infoView, ShowOnStart = true });

        var popups = Add("Popups", canvas);
        var overlay = Add<PopupOverlay>("Overlay", popups);
        overlay.BtnBg = Add<Button>("BtnBg", overlay);
        // The overlay starts inactive, so its Awake waits until something activates it;
        // PopupManager receives its object below.
        overlay.gameObject.SetActive(false);

        // The object name must match PopupName.DigitalContentPopup. The popup is deactivated next,
        // so it and its children stay asleep when the root wakes.
        var popup = Add<DigitalContentPopup>("DigitalContentPopup", popups, new Vector2(900, 1400));
        popup.gameObject.SetActive(false);
        var carousel = popup.DigitalContentCarousel = Add<DigitalContentPopupCarousel>("DigitalContentPopupCarousel", popup);
        carousel.DigitalContentPopup = popup;
        carousel.ItemContainer = Add<NCarouselItemContainer>("ItemContainer", carousel);
        // The prefab lives under the root rather than under the popup, so it is built even while
        // the popup is inactive.
        carousel.ItemPrefab = AddItemPrefab(root);

        var popupManager = Add<PopupManager>("PopupManager", canvas);
        popupManager.Canvas = canvas;
        popupManager.Overlay = overlay.gameObject;
        // The popup is registered without ShowOnStart, unlike InfoView.
        popupManager.RegisterDataList.Add(new NUIRegisterData { NUI = popup });

        root.SetActive(true);
        return root;
    }

    /// <summary>
    /// The object name, DC_ID and tracker Keyword are all the same id, so a tracker's reports carry
    /// its own content's DC_ID.
    /// </summary>
    private static CarManager AddCarManager(string id, DCRunningType runningType, Object parent)
    {
        var carManager = Add<CarManager>(id, parent);
        carManager.DC_ID = id;
        carManager.RunningType = runningType;
        carManager.Tracker = Add<NTracker>("Tracker", carManager);
        carManager.Tracker.Keyword = id;
        carManager.DCContainerMarker = Add<DigitalContentContainer>("DCContainerMarker", carManager);
        carManager.DCContainerStatic = Add<DigitalContentContainer>("DCContainerStatic", carManager);
        // The car models start under the marker container; DCObject is the node that holds them,
        // through DCModel.
        carManager.DCObject = Add("DCObject", carManager.DCContainerMarker);
        carManager.DCModel = Add("DCModel", carManager.DCObject);
        carManager.DCObjectStaticTransform = new DigitalContentTransform { Position = new Vector3(0, -0.5f, 2), Rotation = new Vector3(0, 45, 0) };
        // Both contents get the same two cars. Index 0, F612, is shown first, because CarManager
        // starts at _carIndex 0.
        carManager.CarList = new List<Car>
        {
            AddCar(CarModel.F612, carManager.DCModel, "Red", "Yellow"),
            AddCar(CarModel.F458, carManager.DCModel, "Black", "White")
        };

        var menuView = carManager.MenuView = Add<MenuView>("MenuView", carManager);
        menuView.CarManager = carManager;
        menuView.BtnPrev = Add<Button>("BtnPrev", menuView);
        menuView.BtnNext = Add<Button>("BtnNext", menuView);
        menuView.BtnChangeColor = Add<Button>("BtnChangeColor", menuView);
        // BtnDoors is a toggle, so it has a BtnNormal and a BtnSelected child button; the other
        // menu entries are plain buttons.
        menuView.BtnDoors = AddToggle("BtnDoors", menuView);
        menuView.BtnStartEngine = Add<Button>("BtnStartEngine", menuView);
        return carManager;
    }

    /// <summary>
    /// Colors become materials in the order given, and the body wears the first. At least one color
    /// is needed, since MaterialList[0] is read. For example, "Red", "Yellow" gives [Red, Yellow],
    /// and the body starts Red with MaterialIndex 0.
    /// </summary>
    private static Car AddCar(CarModel model, Object parent, params string[] colors)
    {
        var car = Add<Car>(model.ToString(), parent);
        car.Model = model;
        car.Body = Add<MeshRenderer>("Body", car);
        car.MaterialList = colors.Select(x => new Material { name = x }).ToList();
        car.Body.material = car.MaterialList[0];
        car.DoorList = new List<Transform>();

        // Only F612 gets doors. F458 keeps an empty DoorList and a zero DoorOpenAngle, so door
        // commands change its DoorState but rotate nothing.
        if (model == CarModel.F612)
        {
            car.DoorList.Add(Add("DoorLeft", car).transform);
            car.DoorList.Add(Add("DoorRight", car).transform);
            car.DoorOpenAngle = new Vector3(0, 0, 60);
        }
        return car;
    }

    /// <summary>
    /// The carousel item prefab, under an inactive holder so that only its clones wake.
    /// </summary>
    private static DigitalContentPopupCarouselItem AddItemPrefab(Object parent)
    {
        // The holder is inactive, so the prefab's components do not wake.
        var holder = Add("Prefabs", parent);
        holder.SetActive(false);

        var item = Add<DigitalContentPopupCarouselItem>("ItemPrefab", holder);
        item.Content = Add("Content", item);
        item.TxtName = Add<Text>("TxtName", item.Content);
        item.TxtInfo = Add<Text>("TxtInfo", item.Content);
        item.ImgIcon = Add<Image>("ImgIcon", item.Content);
        // Each item starts with this sprite.
        item.ImgIcon.sprite = new Sprite { name = "DefaultIcon" };
        item.Buttons = Add("Buttons", item);
        item.BtnDownloadMarker = Add<Button>("BtnDownloadMarker", item.Buttons);
        item.BtnShowContent = Add<Button>("BtnShowContent", item.Buttons);
        item.BtnMain = Add<Button>("BtnMain", item);
        return item;
    }

    /// <summary>
    /// The toggle's two child buttons are what is tapped; the toggle object itself carries the
    /// name.
    /// </summary>
    private static NButtonToggle AddToggle(string name, Object parent)
    {
        var toggle = Add<NButtonToggle>(name, parent);
        toggle.BtnNormal = Add<Button>("BtnNormal", toggle);
        toggle.BtnSelected = Add<Button>("BtnSelected", toggle);
        return toggle;
    }

    /// <summary>
    /// Creates a fresh child object and adds a T to it, so every component built this way sits on
    /// its own object.
    /// </summary>
    private static T Add<T>(string name, Object parent, Vector2? size = null) where T : Component
    {
        return Add(name, parent, size).AddComponent<T>();
    }

    /// <summary>
    /// An object under parent (a GameObject or a Component's object); a size makes it a UI rect.
    /// </summary>
    private static GameObject Add(string name, Object parent, Vector2? size = null)
    {
        // With a size, the object has a RectTransform from the start, so the cast below holds.
        // Without one, it gets a plain Transform.
        var go = size.HasValue ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        if (size.HasValue)
            ((RectTransform)go.transform).sizeDelta = size.Value;

        // Parent must be a GameObject or a Component; anything else fails the cast. Passing false
        // keeps the default local position, rotation and scale instead of preserving the world
        // placement.
        go.transform.SetParent(parent is GameObject g ? g.transform : ((Component)parent).transform, false);
        return go;
    }
}
