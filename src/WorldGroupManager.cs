/*
 * One world entry in the selection screen: a click waits 0.2 seconds and, unless the world group
 * is moving, asks the camera's controller to select this world; ActiveWorld and DiactiveWorld
 * toggle its button and lock cloud.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldGroupManager : MonoBehaviour {

	public int m_iWorldIndex;
	public GameObject objButtonWorld;
	public GameObject ObjLock_Clould;
	// Use this for initialization
	void Start () {
		// Reordering siblings changes which world index a click selects.
		m_iWorldIndex = this.transform.GetSiblingIndex ();
	}
	public void Click_SelectThisWorld()
	{
		StartCoroutine (IEClickSelectThisWorld ());
	}
	IEnumerator IEClickSelectThisWorld()
	{
		yield return new WaitForSeconds (0.2f);
		if (GameObject.Find ("Group_SelectWorld").GetComponent<SelectWorldManager> ().m_bIsMoving == false) {
			GameObject.Find("Main Camera").GetComponent<SelectSceneController>().SelectWorld (m_iWorldIndex);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}

	public void ActiveWorld()
	{
		objButtonWorld.GetComponent<UnityEngine.UI.Button> ().enabled = true;
		ObjLock_Clould.SetActive (false);
	}
	public void DiactiveWorld()
	{
		objButtonWorld.GetComponent<UnityEngine.UI.Button> ().enabled = false;
		ObjLock_Clould.SetActive (true);
	}
}
