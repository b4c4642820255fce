/*
 * Shows three buttons that load scenes by build index: 1 for play, 2 for history and 3 for info.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		// The buttons are placed relative to the screen centre, so they stay centred at any
		// resolution.
		if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 40, 100, 50), "PLAY")) {
			Application.LoadLevel(1); 
		}
		
		if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 20, 100, 30), "History")) {
			Application.LoadLevel(2); 
		}
		
		if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 60, 100, 30), "Info")) {
			Application.LoadLevel(3); 
		}
	}
	
}
