/*
 * Runs the level's popups as a chain of flags. Each flag draws a window in OnGUI, and that
 * window's Skip button clears its flag and sets the next step. Time.timeScale is set to 0 while
 * most windows show and back to 1 when they are dismissed. Update raises the missed-shot hint and
 * the victory window from static state in player and chalengeOne. A life of zero or less shows the
 * game-over window.
 */
using UnityEngine;

public class level1 : MonoBehaviour {
	
	/// <summary>
	/// Only tip starts as true, so the first window shows as soon as the scene draws.
	/// </summary>
	bool tip = true;
	bool tip2 = false;
	bool tip3 = false;
	bool tip4 = false;
	bool gameOverTip = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Hint three can appear only after both intro windows are closed. The check is more than
		// 5, so the sixth miss triggers it.
		if(player.GetShotMiss() > 5 && !tip && !tip2){
			tip3 = true;
			player.DellShotMiss();
		}
		
		if(!chalengeOne.IsAlive()){
			tip4 = true;
		}
		
	}
	
	void OnGUI(){
		
		// The rectangle is rebuilt on every pass, so the position returned by GUI.Window is not
		// kept between frames.
		Rect windowRect = new Rect(70, 50, 310, 160);
		
		if(tip){
			Time.timeScale = 0;
			windowRect = GUI.Window(0, windowRect, DoMyWindowT1, "");
		}
		
		// This window does not pause again. Time stays at 0 from the first window until this Skip
		// sets it to 1.
		if(tip2){
			windowRect = GUI.Window(0, windowRect, DoMyWindowT2, "");
		}
		
		if(tip3){
			Time.timeScale = 0;
			windowRect = GUI.Window(0, windowRect, DoMyWindowT3, "");
		}
		
		if(tip4){
			Time.timeScale = 0;
			windowRect = GUI.Window(0, windowRect, DoMyWindowT4, "");
		}
		
		// The game-over window is checked every frame from player.getLife, not only when
		// gameOverTip is set.
		if(gameOverTip || player.getLife() <= 0){
			Time.timeScale = 0;
			windowRect = GUI.Window(0, windowRect, DoMyWindowT5, "");
		}
	}
	
	void DoMyWindowT1(int windowID) {
		string e = "Ei! Este robo tem algumas limitaçoes talvez\nvoce precise realizar algumas melhorias para\nseguir em frente.";
		GUI.TextField(new Rect(10,10,290,100), e);
		
		if(GUI.Button(new Rect(260,120,40,20), "Skip")){
			tip = false;
			tip2 = true;
		}
	}
	
	void DoMyWindowT2(int windowID) {
		string e = "Para controla-lo basta utilizar as teclas direcionais\ne para atirar a tecla 'espaço'.\nBoa Sorte!";
		GUI.TextField(new Rect(10,10,290,100), e);
		
		if(GUI.Button(new Rect(260,120,40,20), "Skip")){
			Time.timeScale = 1;
			tip2 = false;
		}
	}
	
	void DoMyWindowT3(int windowID) {
		string e = "Os seus tiros parecem nao estar surtindo efeito,\ntente acertar o oponente com uma destas vigas\nque restam.";
		GUI.TextField(new Rect(10,10,290,100), e);
		
		if(GUI.Button(new Rect(260,120,40,20), "Skip")){
			tip3 = false;
			Time.timeScale = 1;
		}
	}
	
	void DoMyWindowT4(int windowID) {
		string e = "Nos conseguimos a ultima peca que faltava para a\nnossa nave de fuga!!!";
		GUI.TextField(new Rect(10,10,290,100), e);
		
		if(GUI.Button(new Rect(260,120,40,20), "Skip")){
			// Life is reset and time restored before scene 4 loads, because Time.timeScale is
			// global and carries across scene loads.
			player.resetLife();
			Time.timeScale = 1;
			Application.LoadLevel(4);
			
		}
	}
	
	void DoMyWindowT5(int windowID) {
		string e = "Voce foi derrotado! e agora o que faremos?\nGame Over";
		GUI.TextField(new Rect(10,10,290,100), e);
		
		if(GUI.Button(new Rect(260,120,40,20), "Skip")){
			// Life and time are restored here in the same way before returning to scene 0.
			player.resetLife();
			Time.timeScale = 1;
			tip = true;
			Application.LoadLevel(0);
		}
	}
}
