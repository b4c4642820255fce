/*
 * Fires bullets at random intervals. Update starts the shot coroutine only when isShotPaused is
 * false, and the coroutine sets the flag for its whole run, so only one shot is pending at a time.
 */
using UnityEngine;
using System.Collections;

public class enemy : MonoBehaviour {
	
	public float avgShot;
	public bullet bullet;
	bool isShotPaused;
	public float fireRate;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!isShotPaused){
			StartCoroutine(shot());
		}
	}
	
	IEnumerator shot () {
		isShotPaused = true;
		// The wait is Random.value times fireRate, so it falls between 0 and fireRate seconds.
		yield return new WaitForSeconds (Random.value * fireRate);
	
		Transform t = transform.FindChild("ShotArea");
	
		bullet b = Instantiate (bullet, t.position, bullet.transform.rotation) as bullet;

		// The bullet is tilted around the x axis by a random angle from -45 to 45 degrees.
		Vector3 rotate = new Vector3(Random.value * 90 - 45,0,0);
	
		b.SetDirection(-1);
		b.SetFather(gameObject);
		
		b.transform.Rotate(rotate);
	
		isShotPaused = false;
	}
}
