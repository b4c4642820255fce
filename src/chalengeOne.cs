using UnityEngine;

public class chalengeOne : MonoBehaviour {
	public int life;
	/// <summary>
	/// Static, so it is shared by all instances and survives scene loads.
	/// </summary>
	static bool alive = true;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	static public bool IsAlive(){
		return alive;
	}
	
	static public void Kill(){
		alive = false;
	}
}
