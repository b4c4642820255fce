/*
 * Draws one fixed Portuguese story paragraph as a large label filling most of the screen on every
 * GUI pass, while Start and Update do nothing.
 */
using UnityEngine;

public class History : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI() {
		// Set on the shared skin's label style, so later labels drawn with this skin also use size
		// 30.
		GUI.skin.label.fontSize = 30;
		GUI.Label (new Rect(50,100,Screen.width-100,Screen.height-100), "Um robo para exploracao e defesa" +
			"construido com poucos recursos por humanos oprimidos por alienigenas e precisa achar uma peca " +
			"da nave de fuga. Mas para isso ele precisara primeiro achar as suas proprias pecas. Quanto mais " +
			"partes ele pegar, melhor ele vera o mundo a sua volta, preparando-se assim para o que o espera");
	}
}
