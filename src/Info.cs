/*
 * Draws a static credits screen of IMGUI labels on every GUI pass.
 */
using UnityEngine;

public class Info : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		// GUI.skin is shared, so each group of labels sets its font size first. The last size set,
		// 15, stays in effect for any later labels.
		GUI.skin.label.fontSize = 20;
		GUI.Label(new Rect(Screen.width / 2 - 100, 50, 250, 200), "Equipe Sample Studio");
		
		GUI.skin.label.fontSize = 30;
		GUI.Label(new Rect(Screen.width / 2 - 60, 100, 200, 100), "eYe Robot");
		
		GUI.skin.label.fontSize = 15;
		GUI.Label (new Rect(200, 200, 200, 100), "Paulo Nunes.\nProgramador e level design");
		GUI.Label (new Rect(200, 300, 200, 100), "Marco Teixeira.\nProgramador e game design");
		GUI.Label (new Rect(200, 400, 200, 100), "Lucas Moreira.\nProgramador e design");
		GUI.Label (new Rect(200, 500, 200, 100), "Tiago Ramos.\nProgramador e musico");
		
	}
}
