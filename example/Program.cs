// Plays the host's part: creates what the menu scene would hold, runs frames, shows the goals of
// the level given on the command line (1 when none), then loads the gameplay scene.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // int.Parse throws on a non-numeric first argument; with no argument the level is 1.
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        // PlayerPrefs keeps its file in a folder named by this identifier and reads that file
        // once, on first use, so this is set before any component exists.
        Application.identifier = "com.jewel.match3";

        // AddComponent on an active object runs Awake at once, so these three wake here in this
        // order.
        new GameObject("LevelConfigLoader").AddComponent<LevelConfigLoader>();
        new GameObject("UserStorage").AddComponent<UserStorage>();
        new GameObject("SceneNavigationManager").AddComponent<SceneNavigationManager>();

        var objPrefab = new GameObject("QuestItem");
        var questItem = objPrefab.AddComponent<QuestItem>();
        objPrefab.AddComponent<Image>();
        questItem.questImage = objPrefab.GetComponent<Image>();
        questItem.questQuantity = new GameObject("Quantity").AddComponent<TextMeshProUGUI>();
        questItem.questQuantity.transform.SetParent(objPrefab.transform, false);
        questItem.checkMark = new GameObject("CheckMark").AddComponent<Image>();
        questItem.checkMark.transform.SetParent(objPrefab.transform, false);

        var textures = ScriptableObject.CreateInstance<TextureJewelDataObject>();
        for (JewelsType type = JewelsType.Yellow; type <= JewelsType.White; type++)
        {
            // Each texture takes its jewel type's name, which the goal lines printed below can
            // show.
            textures.textureTiles.Add(new TextureJewel { texture = new Texture2D(98, 98) { name = type.ToString() }, type = type });
        }

        var objPopup = new GameObject("MissionPoppup");
        // Inactive, so the popup's Awake waits until its fields are set; SetActive(true) below
        // then runs Awake and OnEnable.
        objPopup.SetActive(false);
        var popup = objPopup.AddComponent<MissionPoppup>();
        popup.objMissionItemContainer = new GameObject("Container");
        popup.objMissionItemContainer.transform.SetParent(objPopup.transform, false);
        new GameObject("Title").transform.SetParent(popup.objMissionItemContainer.transform, false);
        popup.leaderboardPanel = new GameObject("Leaderboard");
        popup.textMoves = new GameObject("Moves").AddComponent<Text>();
        popup.prefabQuestItem = objPrefab;
        popup.objScriptableTextureJewel = textures;
        string[] missionSprites = { "Jewel", "Block", "DropSpecial", "Score", "BreakJewel", "Boxes" };
        // Sprite.Create leaves each name empty; the loop below names each sprite after the string
        // at the same index.
        popup.missionSprites = Array.ConvertAll(missionSprites, s => Sprite.Create(new Texture2D(98, 98), new Rect(0, 0, 98, 98), new Vector2(0.5f, 0.5f)));
        for (int i = 0; i < missionSprites.Length; i++)
        {
            popup.missionSprites[i].name = missionSprites[i];
        }

        // Runs Start on the behaviours of active objects; the inactive popup is skipped.
        Host.RunFrame(1f / 60);
        LevelConfigLoader.Instance.LoadMission(level);
        objPopup.SetActive(true);
        // Runs the popup's Start and its first Update.
        Host.RunFrame(1f / 60);

        Console.WriteLine("Level " + level + ": " + popup.textMoves.text + " moves");
        // Lists goal rows on active objects only, the container's own included.
        foreach (QuestItem item in popup.objMissionItemContainer.transform.GetComponentsInChildren<QuestItem>())
        {
            // Uses the sprite's name, or its texture's name when that is empty.
            string sIcon = string.IsNullOrEmpty(item.sprite.name) ? item.sprite.texture.name : item.sprite.name;
            Console.WriteLine("Goal: " + sIcon + " x " + item.quantity);
        }

        SceneNavigationManager.Instance.LoadScene(GameScene.GamePlay);
        Host.RunFrame(1f / 60);
    }
}
