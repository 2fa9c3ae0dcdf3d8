/*
 * Covers the mission pipeline: LevelConfigLoader reads mission texts and per-level configs into
 * Mission objects, MissionPoppup turns the current mission into QuestItem icons under its
 * container, and QuestItem tracks progress toward a target. The helpers wire a popup by hand from
 * a loader, an inactive popup object, a quest-item prefab, one named texture per jewel type and
 * six mission sprites. A test then calls LoadMission before activating the popup, so the icons are
 * built from that mission; loader setup needs one frame first, which StartLoader gives.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : UnityTest
{
    /// <summary>
    /// After this frame the loader has read its resources, so missionTexts and Instance can be
    /// used.
    /// </summary>
    private void StartLoader()
    {
        Add<LevelConfigLoader>("LevelConfigLoader");
        Host.RunFrame(0.1f);
    }

    /// <summary>
    /// The check mark starts hidden so that a change made by CheckCompleted can be seen;
    /// questQuantity is the text the item writes its remaining count into.
    /// </summary>
    private QuestItem MakeQuestItem(GameObject parent = null)
    {
        var item = Add<QuestItem>("QuestItem", parent);
        item.gameObject.AddComponent<Image>();
        item.questQuantity = Add<TextMeshProUGUI>("Quantity", item.gameObject);
        item.checkMark = Add<Image>("CheckMark", item.gameObject);
        item.checkMark.gameObject.SetActive(false);
        return item;
    }

    private MissionPoppup MakePopup()
    {
        StartLoader();
        GameObject objPopup = Make("MissionPoppup");
        // Kept inactive while MissionPoppup is added, so the popup's setup runs only when a test
        // activates it after loading a mission.
        objPopup.SetActive(false);
        var popup = objPopup.AddComponent<MissionPoppup>();
        popup.objMissionItemContainer = Make("Container", objPopup);
        // A non-icon child placed first; the reopen test checks it survives while the old icons
        // are replaced.
        Make("Title", popup.objMissionItemContainer);
        popup.leaderboardPanel = Make("Leaderboard", objPopup);
        popup.textMoves = Add<Text>("Moves", objPopup);
        popup.prefabQuestItem = MakeQuestItem().gameObject;
        popup.objScriptableTextureJewel = ScriptableObject.CreateInstance<TextureJewelDataObject>();
        // Each texture is named after its JewelsType, from Yellow through White, so a test can
        // tell which jewel an icon shows by the texture name.
        for (JewelsType type = JewelsType.Yellow; type <= JewelsType.White; type++)
        {
            popup.objScriptableTextureJewel.textureTiles.Add(new TextureJewel { texture = new Texture2D(98, 98) { name = type.ToString() }, type = type });
        }
        // Six sprites, one per mission text; the score goal uses index 3.
        popup.missionSprites = new Sprite[6];
        for (int i = 0; i < 6; i++)
        {
            popup.missionSprites[i] = BlankSprite();
        }
        return popup;
    }

    [Fact]
    public void LoaderReadsTheResourcesAndFillsALevelsMission()
    {
        StartLoader();
        Assert.Equal(6, LevelConfigLoader.missionTexts.Count);
        Assert.Equal("Collect the jewels", LevelConfigLoader.missionTexts[0]);
        Assert.Equal("Break the boxes", LevelConfigLoader.missionTexts[5]);

        // Level 1 asks for jewels 0 and 3, 10 and 15 of them, within 20 steps, with 5 colours and
        // three star thresholds.
        LevelConfigLoader.Instance.LoadMission(1);
        Mission jewels = LevelConfigLoader.Instance.currentMission;
        Assert.Equal(new long[] { 0, 3 }, jewels.jewels);
        Assert.Equal(new long[] { 10, 15 }, jewels.counts);
        Assert.Equal(20, jewels.steps);
        Assert.Equal(5, jewels.jewelColors);
        Assert.Equal(new long[] { 1000, 2000, 3000 }, jewels.starScores);
        Assert.Equal(MissionCombine.GetJewel, jewels.missionCombine);
        Assert.Equal(MissionType.GetJewel, jewels.missionType);
        Assert.Equal("Mission", jewels.missionMsg);

        // Level 3 runs on a 120-second timer instead of steps, asks for 12 boxes and has four star
        // thresholds, so the number of thresholds varies by level.
        Mission boxes = LevelConfigLoader.LoadConfigForLevel(3);
        Assert.Equal(4, boxes.starScores.Length);
        Assert.False(boxes.isUseSteps);
        Assert.Equal(120, boxes.remainTime);
        Assert.Equal(12, boxes.boxes);
        Assert.Equal(MissionType.BreakBoxes, boxes.missionType);
        Assert.Equal(MissionType.GetScore, LevelConfigLoader.LoadConfigForLevel(2).missionType);
    }

    [Fact]
    public void MissingLevelLogsTheErrorAndKeepsTheDefaults()
    {
        StartLoader();
        // A level with no config logs the error and still returns a Mission holding the defaults:
        // no message, 5 steps and 2000 scores.
        Mission mission = LevelConfigLoader.LoadConfigForLevel(99);
        Assert.Contains("Error load mission!", Output);
        Assert.Null(mission.missionMsg);
        Assert.Equal(5, mission.steps);
        Assert.Equal(2000, mission.scores);
    }

    [Fact]
    public void MissionFlagsMapTheBitsAndMatchAnySetBit()
    {
        // The flag string is read digit by digit: "1001" sets GetJewel and GetScore, the
        // nine-digit "100000000" gives LockedJewel, and the eight-digit "10000000" sets no flag.
        Assert.Equal(MissionCombine.GetJewel | MissionCombine.GetScore, LevelConfigLoader.GetMissionTypeFlags("1001"));
        Assert.Equal(MissionCombine.LockedJewel, LevelConfigLoader.GetMissionTypeFlags("100000000"));
        Assert.Equal((MissionCombine)0, LevelConfigLoader.GetMissionTypeFlags("10000000"));
        var mission = new Mission { missionCombine = MissionCombine.GetScore | MissionCombine.BreakBoxes };
        // hasMission is true when any of the given bits is set, so BreakBoxes matches even though
        // GetJewel does not.
        Assert.True(mission.hasMission(MissionCombine.BreakBoxes | MissionCombine.GetJewel));
        Assert.False(mission.hasMission(MissionCombine.GetJewel));
    }

    [Fact]
    public void PopupShowsOneIconPerJewelWithItsTextureAndCount()
    {
        MissionPoppup popup = MakePopup();
        LevelConfigLoader.Instance.LoadMission(1);
        // Activation builds the icons: the moves text shows the 20 steps, and jewel 0 shows the
        // Yellow texture with "10" while jewel 3 shows Orange with 15.
        popup.gameObject.SetActive(true);
        QuestItem[] icons = popup.objMissionItemContainer.transform.GetComponentsInChildren<QuestItem>();
        Assert.Equal("20", popup.textMoves.text);
        Assert.Equal(2, icons.Length);
        Assert.Equal("Yellow", icons[0].sprite.texture.name);
        Assert.Equal("10", icons[0].questQuantity.text);
        Assert.Equal("Orange", icons[1].sprite.texture.name);
        Assert.Equal(15, icons[1].quantity);
        // After one frame the leaderboard panel is hidden.
        Host.RunFrame(0.1f);
        Assert.False(popup.leaderboardPanel.activeSelf);
    }

    [Fact]
    public void PopupShowsTheScoreGoalAndReplacesIconsOnReopen()
    {
        MissionPoppup popup = MakePopup();
        // Level 2 is a score mission: its single icon uses missionSprites[3] and the 5000-point
        // target.
        LevelConfigLoader.Instance.LoadMission(2);
        popup.gameObject.SetActive(true);
        QuestItem score = popup.objMissionItemContainer.transform.GetComponentsInChildren<QuestItem>()[0];
        Assert.Same(popup.missionSprites[3], score.sprite);
        Assert.Equal(5000, score.quantity);

        // Reopening with level 1 must remove the score icon: after a frame the container holds
        // Title plus two jewel icons, 3 children in all.
        popup.gameObject.SetActive(false);
        LevelConfigLoader.Instance.LoadMission(1);
        popup.gameObject.SetActive(true);
        Host.RunFrame(0.1f);
        Transform container = popup.objMissionItemContainer.transform;
        Assert.Equal(3, container.childCount);
        Assert.Equal("Title", container.GetChild(0).name);
        Assert.Equal(2, container.GetComponentsInChildren<QuestItem>().Length);
    }

    [Fact]
    public void QuestItemShowsWhatRemainsAndChecksOnlyWhenCollected()
    {
        QuestItem item = MakeQuestItem();
        // The target is set to 10; 7 collected leaves "3" shown and no check mark, while 10
        // collected clears the text, and CheckCompleted then sets isCompleted and shows the mark.
        item.SetQuestItemCollected(BlankSprite(), 10);
        item.SetQuestItemCollected(7);
        Assert.Equal("3", item.questQuantity.text);
        item.CheckCompleted();
        Assert.False(item.checkMark.gameObject.activeSelf);
        item.SetQuestItemCollected(10);
        Assert.Equal(string.Empty, item.questQuantity.text);
        item.CheckCompleted();
        Assert.True(item.isCompleted);
        Assert.True(item.checkMark.gameObject.activeSelf);
    }
}
