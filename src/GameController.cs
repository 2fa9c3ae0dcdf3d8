using UnityEngine;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour {

	public static GameController instance;

	public int GameState;
	public bool isGameBonused;
	public GameObject objCover;

	void Awake()
	{
		instance = this;
	}
	public void ShowCover(bool bShow)
	{
		objCover.SetActive(bShow);
	}
	public void ShowReviveAds()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = OnReviveAdsResult;
		Advertisement.Show("rewardedVideo", options);
	}
	/// <summary>
	/// Only a finished ad revives the player; any other result leaves the revive dialog open.
	/// </summary>
	void OnReviveAdsResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			isGameBonused = true;
			Timer.timer.ShowReviveUI(false);
		}
	}
}
