using UnityEngine;
using UnityEngine.SceneManagement;

public class TestScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads PlayScene as soon as this object starts, replacing the current scene.
		SceneManager.LoadScene ("PlayScene");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
