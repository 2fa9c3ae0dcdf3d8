/*
 * Revive prompt: while active it sets GameController's GameState to 1 and pauses time, and it
 * restores 0 and normal time when hidden.
 */
using UnityEngine;

public class MenuReviveManager : MonoBehaviour {

	void OnEnable()
	{
        GameController.instance.GameState = 1;
        Time.timeScale = 0;
	}
	void OnDisable()
	{
        GameController.instance.GameState = 0;
        Time.timeScale = 1;
	}
	/// <summary>
	/// Hides the cover and starts the revive ad; this handler does not deactivate the panel itself.
	/// </summary>
	public void OnClickBtn_Revive()
	{
        GameController.instance.ShowCover(false);
        GameController.instance.ShowReviveAds();
	}
	/// <summary>
	/// Declining marks the game as bonused and hides the revive UI through the Timer, exactly as
	/// Close does.
	/// </summary>
	public void OnClickBtn_No()
	{
        GameController.instance.ShowCover(false);
        GameController.instance.isGameBonused = true;
        Timer.timer.ShowReviveUI(false);
    }
	public void OnClickBtn_Close()
	{
        GameController.instance.ShowCover(false);
        GameController.instance.isGameBonused = true;
        Timer.timer.ShowReviveUI(false);
    }
}
