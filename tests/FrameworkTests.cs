/*
 * Tests for the neptune game, input and UI components build their GameObjects in code, advance the
 * frame loop with Engine.Frame, deliver Unity messages with Engine.Send and then check the
 * resulting state. Make and Frames are shared by every test, while Swipe and MakeToggle wrap the
 * longer setup of the swipe and button-toggle tests. Each test depends on starting from an empty
 * scene, which the constructor arranges.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using neptune.game;
using neptune.interaction;
using neptune.ui.controls.button;
using neptune.ui.controls.carousel;
using neptune.ui.controls.progressBar;
using neptune.ui.controls.toggle;
using neptune.ui.core;
using neptune.ui.popup;
using neptune.ui.view;
using neptune.util;

/// <summary>
/// The framework's jobs, on small objects made for each test and run by the engine stand-in.
/// </summary>
public class FrameworkTests
{
    public FrameworkTests()
    {
        // xUnit builds a new instance for each test, so unloading here keeps one test's objects,
        // counts and sibling indices from reaching the next.
        Engine.Unload();
    }

    /// <summary>
    /// Every object gets a RectTransform so that UI code casting transform to RectTransform works;
    /// passing false to SetParent keeps the local layout instead of the world position.
    /// </summary>
    private static T Make<T>(string name, Component parent = null) where T : Component
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Records the hook calls in order, so the test can check that each public method reaches its
    /// own override.
    /// </summary>
    private class TestGame : NGame
    {
        public List<string> Calls = new List<string>();

        protected override void OnStartNewGame() { Calls.Add("new"); }
        protected override void OnContinueGame() { Calls.Add("continue"); }
        protected override void OnGameQuit() { Calls.Add("quit"); }
    }

    [Fact]
    public void NGame_FollowsTheAppsPause_AndStartsContinuesAndQuits()
    {
        var game = Make<TestGame>("Game");
        Assert.Equal(NGameState.Running, game.State);

        // The pause state follows Unity's OnApplicationPause message, delivered the way the engine
        // would deliver it.
        Engine.Send("OnApplicationPause", true);
        Assert.Equal(NGameState.Paused, game.State);
        Engine.Send("OnApplicationPause", false);
        Assert.Equal(NGameState.Running, game.State);

        game.StartNewGame();
        game.ContinueGame();
        game.QuitGame();
        Assert.Equal(new[] { "new", "continue", "quit" }, game.Calls);
    }

    /// <summary>
    /// Makes a fresh NSwipe, puts a touch down at the origin, holds it for the given number of
    /// frames, then lifts it at end in one more frame, and returns only the directions that this
    /// NSwipe reported.
    /// </summary>
    private static List<NSwipeDirection> Swipe(Vector2 end, int frames)
    {
        var directions = new List<NSwipeDirection>();
        Make<NSwipe>("Swipe").OnNSwipe += directions.Add;

        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = Vector2.zero } };
        Frames(frames);
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = end } };
        Engine.Frame();
        return directions;
    }

    [Fact]
    public void NSwipe_ReportsAQuickLongStrokeByItsDominantAxis()
    {
        // For (120, -40) the horizontal part is larger, so the report is Right; for (30, -90) the
        // vertical part wins and the downward sign gives Down.
        Assert.Equal(new[] { NSwipeDirection.Right }, Swipe(new Vector2(120, -40), 3));
        Assert.Equal(new[] { NSwipeDirection.Down }, Swipe(new Vector2(30, -90), 3));
        // The same long stroke held for 20 frames is too slow to count, and the (30, 30) stroke
        // below is too short.
        Assert.Empty(Swipe(new Vector2(120, 0), 20));
        Assert.Empty(Swipe(new Vector2(30, 30), 3));
    }

    [Fact]
    public void NProgressBar_SlidesTheBar_ClampedToTheRange()
    {
        var progressBar = Make<NProgressBar>("ProgressBar");
        var bar = (RectTransform)Make<Image>("Bar", progressBar).transform;
        bar.sizeDelta = new Vector2(200, 20);
        progressBar.Bar = bar.gameObject;
        // The bar is 200 wide over a range of 0 to 100, so its x offset is (value / 100 - 1) *
        // 200: 50 gives -100, 100 gives 0 and 0 gives -200.
        progressBar.Init(0, 100);

        progressBar.SetValue(50);
        Assert.Equal(-100, bar.anchoredPosition.x);
        // 150 is clamped to 100 and -5 to 0 before the bar moves.
        progressBar.SetValue(150);
        Assert.Equal(100, progressBar.Value);
        Assert.Equal(0, bar.anchoredPosition.x);
        progressBar.SetValue(-5);
        Assert.Equal(0, progressBar.Value);
        Assert.Equal(-200, bar.anchoredPosition.x);
    }

    [Fact]
    public void NToggleGroup_SetsTheChosenToggle_AndEveryOtherOpposite()
    {
        var group = Make<NToggleGroup>("Group");
        for (int i = 0; i < 3; i++)
            group.ToggleList.Add(Make<NToggle>("Toggle" + i, group));

        // The chosen toggle takes the passed value and every other toggle takes its opposite;
        // SelectedToggle still names the chosen one when that value is false.
        group.SetSelectedToggle(group.ToggleList[1], true);
        Assert.Equal(new[] { false, true, false }, group.ToggleList.Select(x => x.Selected));
        group.SetSelectedToggle(group.ToggleList[1], false);
        Assert.Equal(new[] { true, false, true }, group.ToggleList.Select(x => x.Selected));
        Assert.Same(group.ToggleList[1], group.SelectedToggle);
    }

    private static NButtonToggle MakeToggle(NToggleMode mode)
    {
        // The object stays inactive while Mode and both buttons are set, so setup run on
        // activation sees them, and one frame then lets Start run.
        var go = new GameObject("Toggle");
        go.SetActive(false);
        var toggle = go.AddComponent<NButtonToggle>();
        toggle.Mode = mode;
        toggle.BtnNormal = Make<Button>("BtnNormal", toggle);
        toggle.BtnSelected = Make<Button>("BtnSelected", toggle);
        go.SetActive(true);
        Engine.Frame();
        return toggle;
    }

    [Fact]
    public void NButtonToggle_AlwaysSwitchesBothWays_OneTimeOnlySelects_AndFollowsInteractable()
    {
        var always = MakeToggle(NToggleMode.Always);
        // Before any click only the normal button shows.
        Assert.False(always.BtnSelected.gameObject.activeSelf);
        always.BtnNormal.Click();
        Assert.True(always.Selected && always.BtnSelected.gameObject.activeSelf && !always.BtnNormal.gameObject.activeSelf);
        always.BtnSelected.Click();
        Assert.False(always.Selected);

        var oneTime = MakeToggle(NToggleMode.OneTime);
        // In OneTime mode the selected button's click does not deselect.
        oneTime.BtnNormal.Click();
        oneTime.BtnSelected.Click();
        Assert.True(oneTime.Selected);

        // Once not interactable, a click on the normal button no longer selects.
        always.SetInteractible(false);
        always.BtnNormal.Click();
        Assert.False(always.Selected);
    }

    [Fact]
    public void NViewManager_ShowsOnStart_ClonesPrefabViews_AndMatchesNamesInAnyCase()
    {
        var canvas = Make<Canvas>("Canvas");
        var start = Make<NView>("StartView", canvas);
        // The start view begins inactive, so its being active after the first frame shows that
        // ShowOnStart opened it.
        start.gameObject.SetActive(false);
        var prefab = Make<NView>("NVIEW", Make<Canvas>("Prefabs"));
        // The prefab sits under an inactive canvas, so only its clone is open; its upper-case name
        // lets Show("nview") prove that names match in any case.
        prefab.transform.parent.gameObject.SetActive(false);

        var manager = Make<NViewManager>("ViewManager", canvas);
        manager.Canvas = canvas;
        manager.RegisterDataList.Add(new NUIRegisterData { NUI = start, ShowOnStart = true });
        manager.RegisterDataList.Add(new NUIRegisterData { NUI = prefab, Parent = canvas.gameObject, CreationMode = NUICreationMode.Prefab });
        Engine.Frame();
        Assert.True(start.gameObject.activeSelf);
        Assert.Equal(1, manager.GetOpenCount());

        manager.Show("nview");
        var clone = canvas.gameObject.GetComponentsInChildren<NView>().Last();
        Assert.NotSame(prefab, clone);
        // GetUI returns the registered prefab, not the clone that Show made under Parent.
        Assert.Same(prefab, manager.GetUI<NView>());
        Assert.Equal(2, manager.GetOpenCount());

        manager.Hide(clone);
        Engine.Frame();
        // The clone is destroyed after the frame, and a destroyed UnityEngine.Object converts to
        // false.
        Assert.False(clone);
        Assert.Equal(1, manager.GetOpenCount());
    }

    [Fact]
    public void NPopupManager_KeepsTheOverlayUnderTheTopPopup_AndHidesItWithTheLast()
    {
        var canvas = Make<Canvas>("Canvas");
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
        var overlay = Make<Image>("Overlay", canvas).gameObject;
        var popups = new[] { Make<NPopup>("A", canvas), Make<NPopup>("B", canvas) };
        var manager = Make<NPopupManager>("PopupManager");
        manager.Canvas = canvas;
        manager.Overlay = overlay;
        foreach (var popup in popups)
            manager.RegisterDataList.Add(new NUIRegisterData { NUI = popup });
        Engine.Frame();

        // Hiding the top of an empty stack is expected to do nothing before the popups open.
        manager.HideTop();
        manager.Show("A");
        manager.Show("B");
        // The overlay is kept just below the topmost open popup.
        Assert.Equal(popups[1].transform.GetSiblingIndex() - 1, overlay.transform.GetSiblingIndex());

        manager.HideTop();
        // A hide finishes over later frames, so ten frames pass before the state is checked.
        Frames(10);
        Assert.Equal(1, manager.GetOpenCount());
        Assert.False(popups[1].gameObject.activeSelf);
        Assert.Equal(popups[0].transform.GetSiblingIndex() - 1, overlay.transform.GetSiblingIndex());

        manager.HideTop();
        Frames(10);
        Assert.Equal(0, manager.GetOpenCount());
        Assert.False(overlay.activeSelf);
    }

    private enum Colour
    {
        /// <summary>
        /// Starting at 1 makes Blue 2, so ToInt is shown to return the declared value rather than
        /// the position.
        /// </summary>
        Red = 1,
        Blue
    }

    [Fact]
    public void NExtensions_FormatAndConvert_AndClearDestroysTheChildrenAtTheFrameEnd()
    {
        // The invariant culture fixes the group separator to a comma for the formatted number.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal("1,234,567", 1234567.ToFormatNumber());
        Assert.Equal(2, Colour.Blue.ToInt());
        Assert.Equal(Colour.Red, "Red".ToEnum<Colour>());
        Assert.Throws<ArgumentException>(() => "Green".ToEnum<Colour>());

        var container = Make<NCarouselItemContainer>("ItemContainer");
        Make<Text>("A", container);
        Make<Text>("B", container);
        // Clear only schedules destruction: both children remain until the frame ends.
        container.Clear();
        Assert.Equal(2, container.transform.childCount);
        Engine.Frame();
        Assert.Equal(0, container.transform.childCount);
    }
}
