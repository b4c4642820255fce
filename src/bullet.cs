/*
 * Moves a projectile along its local forward axis and reacts to trigger contacts according to the
 * shooter given to SetFather; contacts are ignored until it is set.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	
	public float avgSpeed;
	GameObject father;
	public int power;
	private int direction = 1; //1 - up, -1 - down
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
			// Scaling by frame time gives frame-rate independent travel, e.g. avgSpeed 10 at 0.02
			// s moves 0.2 units, reversed when direction is -1.
			float moveValue = avgSpeed * Time.deltaTime * direction;
			transform.Translate (Vector3.forward * moveValue);
		
	}

	void OnTriggerEnter (Collider otherObject) {
		if (father == null) {
			return;
		}
		if (father.name.Equals ("Player")) {
			if (otherObject.gameObject.tag == "Barrier"){
				Object.Destroy(this.gameObject);
	
				print (otherObject.gameObject.name + " - " + player.GetItem ());
					
					// Only PlataformTarget counts as a platform hit; other barriers add a miss,
					// both only while player.GetItem() is true.
					if (otherObject.gameObject.name == "PlataformTarget" && player.GetItem ()) {
						level1Plataform plat = otherObject.gameObject.GetComponent<level1Plataform> ();
					plat.addHit ();
					player.DellShotMiss ();

					} else if (player.GetItem ()){
						player.AddShotMiss();
				}
					
			}
		}

		// Enemy shots pass through enemies; anything else destroys the bullet.
		if (father.gameObject.tag.Equals ("Enemy") && otherObject.gameObject.tag != "Enemy") {
				Object.Destroy (this.gameObject);
			
				if (otherObject.name.Equals ("Player")) {
					print ("HIT");
					print ("life: " + player.getLife ());
					player.decrementLife (power);
					if (player.getLife () <= 0) {
						Object.Destroy (otherObject.gameObject);
						print ("die");
					}
				}
			}
	}
	
	public void SetDirection(int direction){
		this.direction = direction;
	}
	
	public void SetFather(GameObject f) {
		this.father = f;
	}

}
