using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using data;
using digitalContents.car;
using managers.app;
using ui.popups;
using ui.popups.digitalContentPopup;
using ui.views;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The app's jobs, run on its scene through the example host's commands, as a user and the camera
/// would.
/// </summary>
public class AppTests
{
    private static AppManager App { get { return AppManager.Instance; } }
    private static CarManager Showroom { get { return (CarManager)App.GetDigitalContent("showroom"); } }
    private static CarManager Garage { get { return (CarManager)App.GetDigitalContent("garage"); } }
    private static DigitalContentPopup Popup { get { return PopupManager.Instance.GetUI<DigitalContentPopup>(); } }

    public AppTests()
    {
        Host.Load();
    }

    internal static string Output(params string[] commands)
    {
        var writer = new StringWriter();
        var console = Console.Out;
        Console.SetOut(writer);
        try
        {
            foreach (var command in commands)
                Host.Execute(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return writer.ToString();
    }

    private static bool Shown(CarManager content)
    {
        return content.CurrentCar.Body.enabled && content.MenuView.BtnNext.gameObject.activeSelf;
    }

    [Fact]
    public void Launch_OpensOnTheInfoViewWithNothingShownAndTheMenuBlocked()
    {
        Output("found showroom", "click BtnDigitalContent");

        Assert.Equal(NAppState.IDLE, App.AppState);
        Assert.True(App.InfoView.gameObject.activeSelf);
        Assert.False(App.ScanView.gameObject.activeSelf);
        Assert.False(Shown(Showroom) || Shown(Garage));
        Assert.Equal(0, PopupManager.Instance.GetOpenCount());
    }

    [Fact]
    public void Continue_ScansEveryMarker()
    {
        Assert.Contains("sound: ButtonClick", Output("click BtnContinue"));
        Assert.Equal(NAppState.SCANNING, App.AppState);
        Assert.True(App.ScanView.gameObject.activeSelf);
        Assert.False(App.InfoView.gameObject.activeSelf);

        foreach (var content in App.DigitalContentList)
        {
            Output("found " + content.DC_ID);
            Assert.Same(content, App.CurrentDigitalContent);
            Output("click BtnClear");
        }
    }

    [Fact]
    public void FoundMarker_ShowsItsContentOnTheMarker_AndIgnoresOthers()
    {
        Output("click BtnContinue", "found showroom", "found garage");

        Assert.Equal(NAppState.READY, App.AppState);
        Assert.Same(Showroom, App.CurrentDigitalContent);
        Assert.True(Shown(Showroom));
        Assert.False(Shown(Garage));
        Assert.Same(Showroom.DCContainerMarker.transform, Showroom.DCObject.transform.parent);
        Assert.False(App.ScanView.gameObject.activeSelf);
    }

    [Fact]
    public void LostMarker_HidesOnlyMarkerContent_AndMovesMarkerAndStaticContentToItsStaticPose()
    {
        Output("click BtnContinue", "found garage", "lost garage");
        Assert.Equal(NAppState.SCANNING, App.AppState);
        Assert.False(Shown(Garage));

        Output("found showroom", "lost showroom");
        Assert.Equal(NAppState.READY, App.AppState);
        Assert.Same(Showroom.DCContainerStatic.transform, Showroom.DCObject.transform.parent);
        Assert.Equal(Showroom.DCObjectStaticTransform.Position, Showroom.DCObject.transform.localPosition);
        Assert.True(Shown(Showroom));

        Output("found showroom");
        Assert.Same(Showroom.DCContainerMarker.transform, Showroom.DCObject.transform.parent);
        Assert.Equal(Vector3.zero, Showroom.DCObject.transform.localPosition);
    }

    [Fact]
    public void LostMarker_WithExtendedTracking_ChangesNothing()
    {
        Garage.Tracker.EnableExtendedTracking = true;
        Showroom.Tracker.EnableExtendedTracking = true;

        Output("click BtnContinue", "found garage", "lost garage");
        Assert.True(Shown(Garage));
        Output("click BtnClear", "found showroom", "lost showroom");

        Assert.Equal(NAppState.READY, App.AppState);
        Assert.Same(Showroom.DCContainerMarker.transform, Showroom.DCObject.transform.parent);
    }

    [Fact]
    public void InfoView_OpensFromTheMenu_BlocksIt_AndContinueCloses()
    {
        foreach (var button in new[] { "BtnInfo", "BtnLogo" })
        {
            Output("click BtnContinue", "click " + button);
            Assert.True(App.InfoView.gameObject.activeSelf);
            Assert.True(ViewManager.Instance.IsInfoViewOpen);

            Output("found showroom", "click BtnDigitalContent");
            Assert.Null(App.CurrentDigitalContent);
            Assert.Equal(0, PopupManager.Instance.GetOpenCount());
        }

        Output("click BtnContinue");
        Assert.False(App.InfoView.gameObject.activeSelf);
        Assert.Equal(NAppState.SCANNING, App.AppState);
        Assert.Equal(0, ViewManager.Instance.GetOpenCount());
    }

    [Fact]
    public void Popup_ListsTheEnabledContentsInOrder_TogglesItsItems_AndClosesOnTheOverlay()
    {
        Output("click BtnContinue", "click BtnDigitalContent");

        Assert.True(PopupManager.Instance.Overlay.activeSelf);
        Assert.Equal(Vector3.zero, Popup.transform.localPosition);
        var items = Popup.DigitalContentCarousel.ItemList.Cast<DigitalContentPopupCarouselItem>().ToList();
        Assert.Equal(new[] { "Garage", "Showroom" }, items.Select(x => x.TxtName.text));
        Assert.Equal(new[] { "DefaultIcon", "showroom" }, items.Select(x => x.ImgIcon.sprite.name));
        Assert.Equal(DataManagers.Instance.DigitalContentDataManager.DataCollection.DataList[1].Info, items[0].TxtInfo.text);

        Output("click BtnMain 2");
        Assert.True(items[1].Buttons.activeSelf && !items[1].Content.activeSelf);
        Output("click BtnMain 2");
        Assert.True(items[1].Content.activeSelf && !items[1].Buttons.activeSelf);

        Output("click BtnBg");
        Assert.Equal(0, PopupManager.Instance.GetOpenCount());
        Assert.False(Popup.gameObject.activeSelf || PopupManager.Instance.Overlay.activeSelf);
        Assert.Equal(NAppState.SCANNING, App.AppState);
        Assert.True(App.ScanView.gameObject.activeSelf);
    }

    [Fact]
    public void DownloadMarker_OpensTheMarkerUrlAndClosesThePopup()
    {
        var output = Output("click BtnContinue", "click BtnDigitalContent", "click BtnMain", "click BtnDownloadMarker");

        Assert.Contains("open url: https://example.com/markers/garage.pdf", output);
        Assert.Equal(0, PopupManager.Instance.GetOpenCount());
        Assert.Equal(NAppState.SCANNING, App.AppState);
    }

    [Fact]
    public void ShowContent_ShowsItWithoutAMarkerInItsStaticPose()
    {
        Output("click BtnContinue", "click BtnDigitalContent", "click BtnMain 2", "click BtnShowContent");

        Assert.Equal(NAppState.READY, App.AppState);
        Assert.Same(Showroom, App.CurrentDigitalContent);
        Assert.True(Shown(Showroom));
        Assert.Same(Showroom.DCContainerStatic.transform, Showroom.DCObject.transform.parent);
        Assert.Equal(0, PopupManager.Instance.GetOpenCount());
    }

    [Fact]
    public void Clear_GoesBackToScanning_OnlyWithAContentShown()
    {
        Output("click BtnContinue");
        Assert.Equal("", Output("click BtnClear"));

        Output("found garage", "click BtnClear");
        Assert.Equal(NAppState.SCANNING, App.AppState);
        Assert.Null(App.CurrentDigitalContent);
        Assert.False(Shown(Garage));
    }

    [Fact]
    public void CarMenu_ChangesCarColourAndDoors_AndStartsTheEngine()
    {
        Output("click BtnContinue", "found showroom", "click BtnPrev");
        Assert.Equal(CarModel.F458, Showroom.CurrentCar.Model);
        Assert.False(Showroom.MenuView.BtnDoors.gameObject.activeSelf);
        Assert.False(Showroom.CarList[0].gameObject.activeSelf);
        Output("click BtnClear", "found showroom");
        Assert.False(Showroom.MenuView.BtnDoors.gameObject.activeSelf);

        Output("click BtnNext", "click BtnChangeColor");
        var car = Showroom.CurrentCar;
        Assert.Equal(CarModel.F612, car.Model);
        Assert.True(Showroom.MenuView.BtnDoors.gameObject.activeSelf);
        Assert.Equal("Yellow", car.Body.material.name);
        Output("click BtnChangeColor");
        Assert.Equal("Red", car.Body.material.name);

        Output("click BtnDoors");
        Assert.Equal(DoorState.Open, car.DoorState);
        Assert.All(car.DoorList, x => Assert.Equal(car.DoorOpenAngle, x.localEulerAngles));
        Output("click BtnDoors");
        Assert.Equal(DoorState.Close, car.DoorState);
        Assert.All(car.DoorList, x => Assert.Equal(Vector3.zero, x.localEulerAngles));

        Assert.Equal("sound: StartEngine\n", Output("click BtnStartEngine"));
    }

    [Fact]
    public void Sounds_PlayOnlyWhileSoundOnIsTrue()
    {
        DataManagers.Instance.SettingsDataManager.UserDataCollection.AppSettingData.SoundOn = false;

        Assert.Equal("", Output("click BtnContinue", "found showroom", "click BtnStartEngine"));
        Assert.Equal(NAppState.READY, App.AppState);
    }

    [Fact]
    public void ContinueToApp_LeavesAShownContentAlone()
    {
        Output("click BtnContinue", "found showroom", "click BtnDigitalContent", "click BtnDigitalContent");
        Assert.Equal(1, PopupManager.Instance.GetOpenCount());

        Output("click BtnBg");
        Assert.Equal(NAppState.READY, App.AppState);
        Assert.True(Shown(Showroom));
    }

    [Fact]
    public void Popup_WithNoContentEnabledForIt_ClearsItsCarousel()
    {
        Output("click BtnContinue", "click BtnDigitalContent", "click BtnBg");
        DataManagers.Instance.DigitalContentDataManager.DataCollection.DataList.ForEach(x => x.EnableInPopup = false);

        Output("click BtnDigitalContent");
        Assert.Empty(Popup.DigitalContentCarousel.ItemList);
        Assert.Equal(0, Popup.DigitalContentCarousel.ItemContainer.transform.childCount);
    }
}
