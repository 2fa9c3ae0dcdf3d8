/*
 * Mission preview popup that rebuilds its goal list from LevelConfigLoader's currentMission each
 * time it is enabled. It shows the step count and clears the old items. For GetJewel missions it
 * then adds one QuestItem per jewel goal; for other types it adds a single item with a type sprite
 * and target. The leaderboard panel starts hidden and is shown by OnLeaderboardCompleted.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MissionPoppup : MonoBehaviour {

    public GameObject[] objStars;
    public GameObject objMissionItemContainer;
    public GameObject objBtnPlay;
    public Text textMoves;
    public int level;
    public GameObject prefabQuestItem;
    public TextureJewelDataObject objScriptableTextureJewel;
    public GameObject leaderboardPanel;
    public Sprite[] missionSprites;
    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        leaderboardPanel.SetActive(false);
    }
    void OnLeaderboardCompleted()
    {
        Debug.Log("Get leaderboard completed!");
        leaderboardPanel.SetActive(true);
    }
    
    private void OnEnable()
    {
        // Returns without building anything if the loader singleton does not exist yet, which
        // leaves the previous contents in place.
        if (LevelConfigLoader.Instance == null)
        {
            return;
        }
        // currentMission is expected to be set by LoadMission before the popup is enabled.
        textMoves.text = LevelConfigLoader.Instance.currentMission.steps.ToString();

        Mission mission = LevelConfigLoader.Instance.currentMission;
        var listTextureTile = objScriptableTextureJewel.textureTiles;
        // Removes children from the last one down to index 1 and keeps child 0. Destroy is
        // deferred to the end of the frame, so the new items added below sit beside the old ones
        // until then.
        for (int i = objMissionItemContainer.transform.childCount - 1; i > 0; i--)
            Destroy(objMissionItemContainer.transform.GetChild(i).gameObject);
        if (mission.missionType == MissionType.GetJewel)
        {
            // counts is read at the same index as jewels, so it must be at least as long; each
            // jewel value is used as an index into textureTiles.
            for (int i = 0; i < mission.jewels.Length; i++)
            {
                
                GameObject cloneQuest = Instantiate(prefabQuestItem);
                var questItem = cloneQuest.GetComponent<QuestItem>();
                // Cuts a 98 by 98 pixel sprite from the texture's bottom-left corner, with the
                // pivot at its centre.
                Sprite spt = Sprite.Create(listTextureTile[(int)mission.jewels[i]].texture, new Rect(0.0f, 0.0f, 98, 98), new Vector2(0.5f, 0.5f));
                questItem.SetQuestItem(spt, (int)mission.counts[i]);
                // Passing false keeps the prefab's local layout values instead of preserving its
                // world position.
                cloneQuest.transform.SetParent(objMissionItemContainer.transform, false);
            }
        } else
        {
            GameObject cloneQuest = Instantiate(prefabQuestItem);
            var questItem = cloneQuest.GetComponent<QuestItem>();

            long num = 0;
            Sprite spt = null;
            // missionSprites is indexed by MissionType. Any other type gets a null sprite and count 0.
            if (mission.missionType == MissionType.BreakBoxes)
            {
                spt = missionSprites[(int)MissionType.BreakBoxes];
                num = mission.boxes;
                
            } else if (mission.missionType == MissionType.BreakBlock)
            {
                spt = missionSprites[(int)MissionType.BreakBlock];
                num = mission.blocks;
            } else if (mission.missionType == MissionType.BreakJewel)
            {
                spt = missionSprites[(int)MissionType.BreakJewel];
                num = mission.breakJewels;
            } else if (mission.missionType == MissionType.DropSpecial)
            {
                spt = missionSprites[(int)MissionType.DropSpecial];
                num = mission.dropSpecials;
            } else if (mission.missionType == MissionType.GetScore)
            {
                spt = missionSprites[(int)MissionType.GetScore];
                num = mission.scores;
            }
            // The target is shown as whole text, e.g. the default scores value of 2000 shows as
            // 2000.
            questItem.SetQuestItem(spt, (int)num);
            cloneQuest.transform.SetParent(objMissionItemContainer.transform, false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
