using UnityEngine;

public class TestFmodSound : MonoBehaviour {

	FMOD.Studio.EventInstance eventState;
	[FMODUnity.EventRef]
	string fmodEvent = "event:/star1";

	// Use this for initialization
	void Start () {

		// Creates and starts the event once, when this object starts.
		eventState = FMODUnity.RuntimeManager.CreateInstance(fmodEvent);
		eventState.start ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
