using UnityEngine;

public class Timer : MonoBehaviour {

	public static Timer timer;

	// The revive dialog, which holds MenuReviveManager.
	public GameObject objReviveUI;

	void Awake()
	{
		timer = this;
	}
	public void ShowReviveUI(bool bShow)
	{
		objReviveUI.SetActive(bShow);
	}
}
