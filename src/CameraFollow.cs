/*
 * Each frame, moves the camera toward its target by at most speed units, keeps it inside a fixed
 * rectangle, and shows the player's life.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform Target ;
	public float speed;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Target == null){
			return;
		}
		
		Vector3 position = Vector3.MoveTowards(transform.position, new Vector3(Target.position.x,Target.position.y, -10), speed);
		

		// The camera is clamped to x in [-5.3, 22.3] and y in [4.9, 12.2]. For example, a target
		// at y 20 leaves the camera at y 12.2.
		if(position.y < 4.9f){
			position.y = 4.9f;
		}
		if(position.y > 12.2f){
			position.y = 12.2f;
		}
		if(position.x < -5.3f){
				position.x = -5.3f;
		}

		if(position.x > 22.3f){
			position.x = 22.3f;
		}
		
		transform.position = position;
		
	}
	
	void OnGUI(){
		GUI.Label(new Rect(Screen.height,5,500,100), "Life: " + player.getLife() + "%");
	}
}
