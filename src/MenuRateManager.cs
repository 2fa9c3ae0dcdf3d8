/*
 * Rating prompt that pauses game time while it is shown and resumes it when hidden.
 */
using UnityEngine;
public class MenuRateManager : MonoBehaviour {

	void OnEnable()
	{
		Time.timeScale = 0;
	}
	void OnDisable()
	{
		Time.timeScale = 1;
	}
	/// <summary>
	/// Records the never-ask choice under the SetNerverRate key, then closes the prompt.
	/// </summary>
	public void OnClickBtnNerver()
	{
		PlayerPrefs.SetInt("SetNerverRate",1);
		this.gameObject.SetActive(false);
	}
	public void OnClickBtnNo()
	{
		this.gameObject.SetActive(false);
	}
	public void OnClickBtnClose()
	{
		this.gameObject.SetActive(false);
	}
	public void OnClickBtnYes()
	{
		// Opens the app's Google Play page by its identifier but leaves the prompt open and
		// records nothing.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
}
