/*
 * Loads the level and mission-text JSON from Resources once at startup and turns one level's entry
 * into a Mission object. Start keeps a single persistent instance, reads both text assets, parses
 * the level JSON into the shared rootDict and fills missionTexts. LoadMission then builds
 * currentMission through LoadConfigForLevel, which reads rootDict, so Start must have run first.
 * Mission holds the parsed values and keeps its field initializers for anything the load does not
 * reach.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class LevelConfigLoader : MonoBehaviour {
	public static TextAsset assetLevelConfigJson;
    public static TextAsset assetMissionTextJson;
	/// <summary>
	/// Filled in key order Mission_0, Mission_1 and so on by LoadMissisonTexts.
	/// </summary>
	public static List<string> missionTexts = new List<string>();
	/// <summary>
	/// Parsed level JSON, keyed by levelPrefix plus the level number; null until Start runs.
	/// </summary>
	public static Dictionary<string,object> rootDict = null;
	public Mission testLoadedMission;
    public Mission currentMission;

    
	private static LevelConfigLoader instance;
	public static LevelConfigLoader Instance {
		get {
			return instance;
		}
	}
    private static string levelPrefix = "Level_";
    void Start () {
		// The first instance becomes the singleton; any later one has its GameObject destroyed.
		if (instance == null)
			instance = this;
		else {
			Destroy(this.gameObject);
		}
		DontDestroyOnLoad(this.gameObject);

        // Both assets are read from a Resources folder; if either is missing, Resources.Load
        // returns null and the .text access below throws.
        assetLevelConfigJson = Resources.Load<TextAsset>("Levels");
        assetMissionTextJson = Resources.Load<TextAsset>("Mission");

        Debug.Log("Level: "+ assetLevelConfigJson.text);
        Debug.Log("Mission: "+ assetMissionTextJson.text);
		
		// Parsed once here and then read by every later LoadConfigForLevel call.
		rootDict = MiniJSON.Json.Deserialize(assetLevelConfigJson.text) as Dictionary<string,object>;
        LoadMissisonTexts();
    }

    // Update is called once per frame
    void Update () {
		
	}

	/// <summary>
	/// Expects the mission JSON to hold only the keys Mission_0 through Mission_(n-1) for n
	/// entries; a gap throws KeyNotFoundException, e.g. keys Mission_0 and Mission_2 fail when
	/// Mission_1 is looked up.
	/// </summary>
	public static List<string> LoadMissisonTexts() {
		// Cleared first so that a repeat call replaces the list instead of appending a second
		// copy.
		missionTexts.Clear();
		var mainDict = MiniJSON.Json.Deserialize(assetMissionTextJson.text) as Dictionary<string,object>;

		for (int i = 0; i < mainDict.Count; i++) {
			missionTexts.Add((string)mainDict["Mission_"+i]);
		}
		return missionTexts;
	}
	public void LoadMission(int level) {
		currentMission = LoadConfigForLevel(level);
	}
	/// <summary>
	/// Parses strFlags as a base-2 string and maps each set bit to a MissionCombine flag; for
	/// example "1001" gives 9, which sets GetJewel and GetScore. Bit 128 has no mapping here and is
	/// dropped, and any character other than 0 or 1 throws FormatException.
	/// </summary>
	public static MissionCombine GetMissionTypeFlags(string strFlags) {
		MissionCombine result = 0;
		var intFlags = Convert.ToInt32(strFlags, 2);
		if ((intFlags & 1) == 1) { result |= MissionCombine.GetJewel; }
		if ((intFlags & 2) == 2) { result |= MissionCombine.BreakJelly; }
		if ((intFlags & 4) == 4) { result |= MissionCombine.DropIngredient; }
		if ((intFlags & 8) == 8) { result |= MissionCombine.GetScore; }
		if ((intFlags & 16) == 16) { result |= MissionCombine.BreakJewel; }
		if ((intFlags & 32) == 32) { result |= MissionCombine.BreakBoxes; }
		if ((intFlags & 64) == 64) { result |= MissionCombine.JewelStar; }
		if ((intFlags & 256) != 0) { result |= MissionCombine.LockedJewel; }
		return result;
	}
	/// <summary>
	/// Builds a Mission for one level from rootDict. Any failure, such as a missing key or a value
	/// of another type, is logged, and the partly filled Mission is returned with defaults kept for
	/// the fields not yet reached.
	/// </summary>
	public static Mission LoadConfigForLevel(int level) {
		Mission m = new Mission();
		try {


			// A level number with no entry throws here, so the returned Mission keeps all of its
			// defaults.
			var levelDict = rootDict[levelPrefix+level] as Dictionary<string,object>;

			// The direct casts unbox each value as long, so these must be JSON integers, and
			// use_steps must be a JSON boolean.
			m.jewelColors = (long)levelDict["jewel_colors"];
			m.isUseSteps = (bool)levelDict["use_steps"];
			m.remainTime = (long)levelDict["time"];
			m.steps = (long)levelDict["steps"];

			// Star thresholds are copied in order; the array length follows the JSON list, not the
			// three default entries.
			var starsFormat = levelDict["stars"] as List<object>;

			m.starScores = new long[starsFormat.Count];
			for (int i = 0; i < starsFormat.Count; i++) {
				m.starScores[i] = (long)starsFormat[i];
			}

            // The type value is a binary flag string, decoded by GetMissionTypeFlags.
            m.missionCombine = GetMissionTypeFlags(levelDict["type"] as string);
			// Each MissionCombine value is 1 << its MissionType, so the lowest set bit gives the type.
			m.missionType = (MissionType)System.Numerics.BitOperations.TrailingZeroCount((int)m.missionCombine);

			var missions = levelDict["missions"] as Dictionary<string,object>;

			// jewels and counts are parallel lists: counts[i] is the target for jewel type
			// jewels[i], and MissionPoppup reads them that way.
			var jewelsJson = missions["jewels"] as List<object>;
            m.jewels = new long[jewelsJson.Count];
			for (int i = 0; i < jewelsJson.Count; i++) {
                m.jewels[i] = (long)jewelsJson[i];
            }

            var countsJson = missions["counts"] as List<object>;
            m.counts = new long[countsJson.Count];
			for (int i = 0; i < countsJson.Count; i++) {
                m.counts[i] = (long)countsJson[i];
            }
            m.blocks = (long)missions["blocks"];
			m.dropSpecials = (long)missions["drop_specials"];
			m.scores = (long)missions["score"];
			m.breakJewels = (long)missions["break_bejewels"];
			m.boxes = (long)missions["boxes"];
			m.lockedJewels = (long)missions["locked_jewels"];

			m.missionMsg = "Mission";
		} catch (Exception e) {
			Debug.Log("Error load mission! "+e.Message);
		}
		return m;
	}
}

/// <summary>
/// The field initializers are the values a Mission keeps when LoadConfigForLevel fails before
/// setting that field.
/// </summary>
[System.Serializable]
public class Mission
{
	public MissionCombine missionCombine;
    public MissionType missionType;
    public string missionMsg;
    public long[] jewels;
    public long[] counts;    
	public long blocks = 3;
	public long dropSpecials = 3;
	public long scores = 2000;
    public long breakJewels = 0;
	public long boxes = 3;
	public long breakBricks = 3;
	public long lockedJewels = 3;
    public long jewelColors = 6;
    public long remainTime = 200;
    public long[] starScores = new long[] {1000,2000,3000};
	public long steps = 5;
	public bool isUseSteps = true;
	/// <summary>
	/// True when any bit of miss is also set in missionCombine, so passing several flags tests for
	/// at least one of them.
	/// </summary>
	public bool hasMission(MissionCombine miss) {
        return (missionCombine & miss) != 0;
    }
}
