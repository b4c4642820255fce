/*
 * Counts hits on a platform and, once the count equals life, lets it fall as a trigger. If it then
 * touches an Enemy, it marks the challenge as killed and destroys both objects.
 */
using UnityEngine;

public class level1Plataform : MonoBehaviour {
	public int life;
	int hitted;
	// Use this for initialization
	void Start () {
		hitted = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(hitted == life){
			// Gravity, a non-kinematic body and a trigger collider let the platform drop and
			// report contact through OnTriggerEnter.
			gameObject.rigidbody.useGravity = true;
			gameObject.rigidbody.isKinematic = false;
			gameObject.collider.isTrigger = true;
		}
	}
	
	void OnTriggerEnter(Collider otherObject){
		if(otherObject.gameObject.tag == "Enemy"){
			print ("Morre!!!");
			chalengeOne.Kill();
			Destroy(otherObject.gameObject);
			Destroy(gameObject);
		}
	}
	
	public void addHit(){
		hitted++;
	}
	
	public int GetHits(){
		return hitted;
	}
}
