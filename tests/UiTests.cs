/*
 * Tests the UI behaviours (DOTween-driven panels and expand animations, the SelectItem carousel
 * with its dot indicators, tabs, the revive dialog and world selection) by building object trees
 * by hand and stepping frames. Input comes the way the stubs allow: Tap calls the Button's
 * OnPointerClick, which invokes onClick only while the button is enabled and its object active,
 * and Drag sends begin, drag and end events at chosen x positions. Key presses are followed by a
 * frame so the carousel's per-frame code can read them, and AssertNear compares vectors to two
 * decimal places because tweens end on floats.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using SolsaLio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class UiTests : UnityTest
{
    private static void Tap(Component target)
    {
        target.GetComponent<Button>().OnPointerClick(new PointerEventData());
    }

    private static void Drag(SelectItem carousel, float fromX, float toX)
    {
        // All three events come in one call with the same y, so only the horizontal distance from
        // fromX to toX decides whether the carousel moves.
        carousel.OnBeginDrag(new PointerEventData { position = new Vector2(fromX, 0f) });
        carousel.OnDrag(new PointerEventData { position = new Vector2(toX, 0f) });
        carousel.OnEndDrag(new PointerEventData { position = new Vector2(toX, 0f) });
    }

    private static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 2);
        Assert.Equal(expected.y, actual.y, 2);
        Assert.Equal(expected.z, actual.z, 2);
    }

    [Fact]
    public void PanelMovesInWhileTimeIsFrozenThenPlaysItsExpandAndMovesOut()
    {
        GameObject canvas = Make("Canvas");
        canvas.GetComponent<RectTransform>().rect = new Rect(0, 0, 1080, 1920);
        GameObject panel = Make("Panel", canvas);
        panel.GetComponent<RectTransform>().rect = new Rect(0, 0, 600, 400);
        panel.transform.localPosition = new Vector3(100, 200, 0);
        var expand = panel.AddComponent<DotweenExpand>();
        expand.useChildAnim = true;
        expand.animType = DOTweenAnimationType.Scale;
        expand.duration = 0.2f;
        expand.isFrom = true;
        var manager = panel.AddComponent<DotweenActiveManager>();
        manager.objContainerCanvas = canvas;
        manager.isUseScreenOffset = true;
        manager.isFrom = true;
        var top = Add<DotweenActiveManager>("TopPanel", canvas);
        top.objContainerCanvas = canvas;
        top.GetComponent<RectTransform>().rect = new Rect(0, 0, 600, 400);
        top.isUseScreenOffset = true;
        top.screenOffset = ScreenOffset.Top;
        Host.RunFrame(0.1f);
        // 240 equals half the width left over, (1080 − 600) / 2; the manager left at its default
        // offset sits one panel height (400) below, while the Top one sits at the canvas height of
        // 1920.
        AssertNear(new Vector3(240, -400, 0), manager.offset);
        AssertNear(new Vector3(240, 1920, 0), top.offset);

        expand.InitDotweenAnimationForChilds();
        Time.timeScale = 0f;
        // With isFrom, showing starts the panel at its local position plus the offset: (100 + 240,
        // 200 − 400) = (340, −200).
        manager.SetActive(true);
        AssertNear(new Vector3(340, -200, 0), panel.transform.position);
        // The move finishes even with timeScale 0, while the expand scale tween, which starts from
        // zero, stays frozen until time runs again.
        Frames(6);
        AssertNear(new Vector3(100, 200, 0), panel.transform.position);
        AssertNear(Vector3.zero, panel.transform.localScale);
        Time.timeScale = 1f;
        Frames(3);
        AssertNear(new Vector3(1, 1, 1), panel.transform.localScale);

        // Hiding rewinds the expand to zero scale at once, then moves the panel back out; the
        // object stays active until it reaches (340, −200).
        manager.SetActive(false);
        AssertNear(Vector3.zero, panel.transform.localScale);
        Frames(4);
        Assert.True(panel.activeSelf);
        Frames(2);
        AssertNear(new Vector3(340, -200, 0), panel.transform.position);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void ExpandDelaysEachChildAndPlaysOnlyThoseItControls()
    {
        GameObject root = Make("Root");
        Transform played = Make("Played", root).transform;
        Transform skipped = Make("Skipped", root).transform;
        skipped.gameObject.AddComponent<DotweenOptions>();
        var expand = root.AddComponent<DotweenExpand>();
        expand.useChildAnim = true;
        expand.animType = DOTweenAnimationType.Scale;
        expand.duration = 0.2f;
        expand.endValueFloat = 2f;
        expand.InitDotweenAnimationForChilds();
        // Delays rise by 0.03 per object in order: the root 0.03, then Played 0.06 and Skipped
        // 0.09, so even the child with DotweenOptions gets an animation.
        Assert.Equal(0.03f, root.GetComponent<DOTweenAnimation>().delay, 3);
        Assert.Equal(0.06f, played.GetComponent<DOTweenAnimation>().delay, 3);
        Assert.Equal(0.09f, skipped.GetComponent<DOTweenAnimation>().delay, 3);

        // Play scales the root and Played to endValueFloat 2 within four frames but leaves Skipped
        // at 1, and Rewind returns both to 1.
        expand.Play();
        Frames(4);
        AssertNear(new Vector3(2, 2, 2), root.transform.localScale);
        AssertNear(new Vector3(2, 2, 2), played.localScale);
        AssertNear(new Vector3(1, 1, 1), skipped.localScale);
        expand.Rewind();
        AssertNear(new Vector3(1, 1, 1), root.transform.localScale);
        AssertNear(new Vector3(1, 1, 1), played.localScale);
    }

    /// <summary>
    /// Five items, each with Item and Button, go under the content; the dot container holds
    /// DotBase, which has a SpriteToggle, and the DotActive marker. All fields are set before the
    /// first frame so the carousel's setup reads them.
    /// </summary>
    private SelectItem MakeCarousel(SelectItem.IndicatorType indicator, bool loop, SelectItem.SelectedPosition position = SelectItem.SelectedPosition.START)
    {
        GameObject content = Make("Content");
        for (int i = 0; i < 5; i++)
        {
            GameObject item = Make("Item" + i, content);
            item.AddComponent<Item>();
            item.AddComponent<Button>();
        }
        GameObject dots = Make("Dots");
        GameObject dotBase = Make("DotBase", dots);
        dotBase.AddComponent<AnimUI>();
        dotBase.AddComponent<Button>();
        dotBase.AddComponent<Image>();
        var toggle = dotBase.AddComponent<SpriteToggle>();
        toggle.spriteOn = BlankSprite();
        toggle.spriteOff = BlankSprite();
        GameObject dotActive = Make("DotActive", dots);
        dotActive.AddComponent<AnimUI>();

        var carousel = Add<SelectItem>("Carousel");
        carousel.m_objContent = content;
        carousel.m_objDotContainer = dots;
        carousel.m_objDotBase = dotBase;
        carousel.m_objDotActive = dotActive;
        carousel.m_eIndicatorType = indicator;
        carousel.m_bIsLoopSlide = loop;
        carousel.m_eSelectedPosition = position;
        Host.RunFrame(0.1f);
        return carousel;
    }

    [Fact]
    public void CarouselStepsByKeysAndDragsAndWrapsWhenLooping()
    {
        SelectItem carousel = MakeCarousel(SelectItem.IndicatorType.dotSlide, true);
        int events = 0;
        carousel.OnItemChanged.AddListener(() => events++);
        Assert.Equal(5, carousel.m_listObjChildren.Count);
        // Six children: five dots, one per item, with DotBase as dot 0 and DotActive kept outside
        // the first five.
        Assert.Equal(6, carousel.m_objDotContainer.transform.childCount);

        Host.PressKey(KeyCode.RightArrow);
        Host.RunFrame(0.1f);
        Assert.Equal(1, carousel.nCurrentIndex);
        // Trace from index 1: a drag 50 to the left steps forward to 2, a move of 10 changes
        // nothing, a drag 60 to the right steps back to 1, and two left presses give 0 and then
        // wrap to 4, which makes five change events.
        Drag(carousel, 500f, 450f);
        Assert.Equal(2, carousel.nCurrentIndex);
        Drag(carousel, 500f, 510f);
        Assert.Equal(2, carousel.nCurrentIndex);
        Drag(carousel, 500f, 560f);
        Host.PressKey(KeyCode.LeftArrow);
        Host.RunFrame(0.1f);
        Host.PressKey(KeyCode.LeftArrow);
        Host.RunFrame(0.1f);
        Assert.Equal(4, carousel.nCurrentIndex);
        Assert.Equal(5, events);
    }

    [Fact]
    public void CarouselStopsAtTheEndsWithoutLooping()
    {
        SelectItem carousel = MakeCarousel(SelectItem.IndicatorType.dotSlide, false, SelectItem.SelectedPosition.END);
        int events = 0;
        carousel.OnItemChanged.AddListener(() => events++);
        Assert.Equal(4, carousel.nCurrentIndex);
        // Without looping, starting at the END position (index 4), a forward drag stays at 4;
        // setting 0 directly and pressing left stays at 0, and none of this raises an event.
        Drag(carousel, 500f, 400f);
        Host.RunFrame(0.1f);
        Assert.Equal(4, carousel.nCurrentIndex);
        carousel.nCurrentIndex = 0;
        Host.PressKey(KeyCode.LeftArrow);
        Host.RunFrame(0.1f);
        Assert.Equal(0, carousel.nCurrentIndex);
        Assert.Equal(0, events);
    }

    [Fact]
    public void CarouselTapsSelectOrMoveAndTheDotsFollow()
    {
        SelectItem carousel = MakeCarousel(SelectItem.IndicatorType.spriteToggle, true);
        int events = 0, selects = 0;
        carousel.OnItemChanged.AddListener(() => events++);
        carousel.OnItemSelect.AddListener(() => selects++);
        // Tapping the current item raises OnItemSelect without moving; tapping item 3 or dot 2
        // moves there, giving two change events.
        Tap(carousel.m_listObjChildren[0].transform);
        Assert.Equal(1, selects);
        Tap(carousel.m_listObjChildren[3].transform);
        Assert.Equal(3, carousel.nCurrentIndex);
        Transform dots = carousel.m_objDotContainer.transform;
        Tap(dots.GetChild(2));
        Assert.Equal(2, carousel.nCurrentIndex);
        Assert.Equal(2, events);

        SpriteToggle toggle = dots.GetChild(0).GetComponent<SpriteToggle>();
        for (int i = 0; i < 5; i++)
        {
            // Only dots whose state changed receive a sprite: dot 2 is now on, dots 0 and 3 were
            // turned off, and dots 1 and 4 are untouched.
            Sprite expected = i == 2 ? toggle.spriteOn : i == 0 || i == 3 ? toggle.spriteOff : null;
            Assert.Same(expected, dots.GetChild(i).GetComponent<Image>().sprite);
        }

        GameObject added = Make("Added");
        added.AddComponent<Item>();
        added.AddComponent<Button>();
        // The added item joins at index 5 and answers taps like the first five.
        carousel.AddItem(added);
        Tap(added.transform);
        Assert.Equal(5, carousel.nCurrentIndex);
    }

    [Fact]
    public void CarouselSettlesNeighboursBesideTheCurrentItemSmallerAndTurned()
    {
        SelectItem carousel = MakeCarousel(SelectItem.IndicatorType.dotSlide, true);
        carousel.nCurrentIndex = 2;
        // After 60 frames the current item rests at the origin and its right neighbour at x = 201,
        // slightly smaller and turned a little below 360 degrees about y, while the active marker
        // sits on dot 2's end position.
        Frames(60);
        Transform current = carousel.m_listObjChildren[2].transform;
        Transform right = carousel.m_listObjChildren[3].transform;
        AssertNear(Vector3.zero, current.localPosition);
        AssertNear(new Vector3(201, 0, 0), right.localPosition);
        Assert.InRange(right.localScale.x, 0.9f, 0.999f);
        Assert.InRange(right.localRotation.eulerAngles.y, 350f, 359.9f);
        Vector2 dot = carousel.m_objDotContainer.transform.GetChild(2).GetComponent<AnimUI>().vEndPos;
        AssertNear(dot, carousel.m_objDotActive.transform.localPosition);
    }

    [Fact]
    public void TabsShowTheDefaultPanelAndSwitchOnTap()
    {
        var tabs = new List<GameObject>();
        for (int i = 0; i < 2; i++)
        {
            var tab = Add<BtnTab>("Tab" + i);
            tab.gameObject.AddComponent<Button>();
            tab.objPanel = Make("Panel" + i);
            tab.objPanel.SetActive(false);
            tabs.Add(tab.gameObject);
        }
        var slide = Add<SlidePanel>("SlidePanel");
        slide.listBtnTabs = tabs;
        // The first frame shows tab 0's panel; tapping tab 1 shows its panel and hides tab 0's.
        Host.RunFrame(0.1f);
        Assert.True(tabs[0].GetComponent<BtnTab>().objPanel.activeSelf);
        Tap(tabs[1].transform);
        Assert.True(tabs[1].GetComponent<BtnTab>().objPanel.activeSelf);
        Assert.False(tabs[0].GetComponent<BtnTab>().objPanel.activeSelf);
    }

    [Fact]
    public void ReviveDialogFreezesTheGameAndClosesOnNoOrAfterTheAd()
    {
        var controller = Add<GameController>("GameController");
        controller.objCover = Make("Cover");
        GameObject dialog = Make("ReviveUI");
        dialog.SetActive(false);
        var revive = dialog.AddComponent<MenuReviveManager>();
        Add<Timer>("Timer").objReviveUI = dialog;

        // Opening the revive dialog sets GameState to 1 and freezes time; No hides the cover,
        // marks the bonus as used, closes the dialog, sets GameState back to 0 and restores
        // timeScale 1.
        Timer.timer.ShowReviveUI(true);
        Assert.Equal(1, controller.GameState);
        Assert.Equal(0f, Time.timeScale);
        revive.OnClickBtn_No();
        Assert.False(controller.objCover.activeSelf);
        Assert.True(controller.isGameBonused);
        Assert.False(dialog.activeSelf);
        Assert.Equal(0, controller.GameState);
        Assert.Equal(1f, Time.timeScale);

        // The bonus flag and cover are reset so the Revive path can be checked from the same
        // state; it shows a rewarded video and then closes like No.
        controller.isGameBonused = false;
        controller.ShowCover(true);
        Timer.timer.ShowReviveUI(true);
        revive.OnClickBtn_Revive();
        Assert.Contains("Ad rewardedVideo shown", Output);
        Assert.False(controller.objCover.activeSelf);
        Assert.True(controller.isGameBonused);
        Assert.False(dialog.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// Builds two unlocked worlds, each with a button wired to Click_SelectThisWorld and a hidden
    /// lock cloud, beside the storage, navigation and camera controller the selection uses; it
    /// returns the second world, index 1.
    /// </summary>
    private WorldGroupManager MakeWorlds(out GameObject group)
    {
        Add<UserStorage>("UserStorage");
        Add<SceneNavigationManager>("SceneNavigationManager");
        Add<SelectSceneController>("Main Camera");
        group = Make("Group_SelectWorld");
        group.AddComponent<SelectWorldManager>();
        WorldGroupManager world = null;
        for (int i = 0; i < 2; i++)
        {
            world = Add<WorldGroupManager>("World" + i, group);
            world.objButtonWorld = Make("Button", world.gameObject);
            world.objButtonWorld.AddComponent<Button>().onClick.AddListener(world.Click_SelectThisWorld);
            world.ObjLock_Clould = Make("Cloud", world.gameObject);
            world.ObjLock_Clould.SetActive(false);
        }
        Host.RunFrame(0.1f);
        return world;
    }

    [Fact]
    public void TapOnAStillWorldSelectsItsIndexAfterAFifthOfASecond()
    {
        GameObject group;
        WorldGroupManager world = MakeWorlds(out group);
        // One 0.1 s frame after the tap nothing loads; after the second, world 1 is stored as
        // m_iSelectedWorld and MainScene is active.
        Tap(world.objButtonWorld.transform);
        Host.RunFrame(0.1f);
        Assert.DoesNotContain("Loaded scene MainScene", Output);
        Host.RunFrame(0.1f);
        Assert.Equal(1, UserStorage.Instance.GetData<int>("m_iSelectedWorld"));
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TapWhileTheGroupMovesOrOnALockedWorldSelectsNothing()
    {
        GameObject group;
        WorldGroupManager world = MakeWorlds(out group);
        Tap(world.objButtonWorld.transform);
        // Moving the group 10 units on each frame after the tap selects nothing.
        for (int i = 0; i < 3; i++)
        {
            group.transform.position += new Vector3(10, 0, 0);
            Host.RunFrame(0.1f);
        }
        // While locked the cloud shows and a tap loads nothing; after ActiveWorld hides it, a tap
        // loads MainScene within three frames.
        world.DiactiveWorld();
        Assert.True(world.ObjLock_Clould.activeSelf);
        Tap(world.objButtonWorld.transform);
        Frames(3);
        Assert.DoesNotContain("Loaded scene MainScene", Output);
        world.ActiveWorld();
        Assert.False(world.ObjLock_Clould.activeSelf);
        Tap(world.objButtonWorld.transform);
        Frames(3);
        Assert.Contains("Loaded scene MainScene", Output);
    }
}
