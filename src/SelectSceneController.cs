/*
 * Stores the chosen world's index under a key, then opens the gameplay scene.
 */
using UnityEngine;

public class SelectSceneController : MonoBehaviour {

	public void SelectWorld(int index)
	{
		UserStorage.Instance.SaveData("m_iSelectedWorld", index);
		SceneNavigationManager.Instance.LoadScene(GameScene.GamePlay);
	}
}
