/*
 * Runs a side-scrolling player character: each frame it reads arrow and space keys, picks an
 * animation trigger, moves and turns the character, jumps only when a downward raycast finds
 * ground, and fires bullets at a capped rate. Touching an object tagged Item swaps the gray scene
 * objects for colored ones. Static counters for missed shots, life and the item flag are shared by
 * every instance and reached through static methods.
 */
using UnityEngine;

public class player : MonoBehaviour {
    public float avgTranslateSpeed;
    public float avgShot;
    public float avgJumpSpeed;

    public bullet bullet;
    public GameObject bgColor;
    public GameObject bgGray;

    public GameObject level1Plataform;

    public GameObject enemyGray;
    public GameObject enemyColor;
    private bool isGrounded = false;
    private bool jumping = false;
    private bool isShot = false;
    private float lastShot;
    private float distToGround;
    /// <summary>
    /// Being static, these values outlive a scene reload; Start clears item and shotMiss but leaves
    /// life as it was.
    /// </summary>
    static int shotMiss = 0;
    static int life = 100;
    static bool item = false;
    private Animator anim;
    private bool color = false;
    private int direction = 1;
    private Vector3 moveDirection = Vector3.zero;


	void Start () {
        // extents.y is half the collider's height, the distance from its centre down to its
        // bottom.
        distToGround = collider.bounds.extents.y;
        anim = GetComponent<Animator>();
        item = false;
        DellShotMiss();
	}
	
	void Update () {
        if (Input.GetKey("up"))
        {
            anim.SetTrigger("jump");
        }
        else if (Input.GetAxis("Horizontal") != 0)
        {
            anim.SetTrigger("walk");
        }
        else {
            anim.SetTrigger("idle");
        }
        if (Input.GetAxis("Horizontal") != 0){

            float speed = Time.deltaTime * avgTranslateSpeed;
            if (Input.GetAxis("Horizontal") > 0)
            {
                // Turning happens only when the yaw is exactly 0 or 180; direction (1 or -1) is
                // later handed to each bullet.
                if (transform.rotation.eulerAngles.y == 180)
                {
                    transform.Rotate(new Vector3(0, 180, 0));
                    direction = 1;
                    
                }
            }
            if (Input.GetAxis("Horizontal") < 0)
            {
                if (transform.rotation.eulerAngles.y == 0)
                {
                    transform.Rotate(new Vector3(0, -180, 0));
                    direction = -1;
                }
            }
            // Translate works in local space, so after the flip right is the way the character
            // faces.
            transform.Translate(Vector3.right * speed);
        }
		if (Input.GetKeyDown("up")){
            jump(1f);

        }

        if (Input.GetKeyDown("space"))
        {
            isShot = true;
        }
        else if (Input.GetKeyUp("space")) {
            isShot = false;
        }
            
        shot();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Item")
        {
            AddColorVision();
            Destroy(col.gameObject);
            item = true;
        }
    }
    void shot(){
        // With avgShot 0.5 and lastShot 3.0, holding space fires again only once Time.time passes
        // 3.5.
        if (isShot && Time.time > (avgShot + lastShot))
        {
            Transform shotLocation = transform.FindChild("ShotArea");

            bullet bulletClone = Instantiate(this.bullet, shotLocation.position, this.bullet.transform.rotation) as bullet;
            bulletClone.SetDirection(direction);
            bulletClone.SetFather(this.gameObject);
            lastShot = Time.time;
        }
    }

    public bool IsGrounded() {
        // The 0.1 margin lets the ray reach just past the collider's bottom.
        return Physics.Raycast(transform.position, -Vector3.up, distToGround + 0.1f);
    }

    public void jump(float multiplier) {
        if (IsGrounded())
        {
            // Update calls jump only on key press, so holding up gives one impulse.
            rigidbody.AddForce(transform.up * 125, ForceMode.Impulse);
        }
    }

    public  void AddColorVision()
    {
		bgColor.SetActive(true);
        bgGray.SetActive(false);
        level1Plataform.SetActive(true);
        enemyColor.SetActive(true);
        enemyGray.SetActive(false);

        anim.Play("roboIdleColor");
    }

    public static void AddShotMiss()
    {
        shotMiss++;
    }

    public static int GetShotMiss()
    {
        return shotMiss;
    }

    public static void DellShotMiss()
    {
        shotMiss = 0;
    }

    public static bool GetItem()
    {
        return item;
    }

    public static int getLife()
    {
        return life;
    }

    public static void resetLife()
    {
        life = 100;
    }
    /// <summary>
    /// Subtracts power directly; resetLife puts it back to 100.
    /// </summary>
    public static void decrementLife(int power)
    {
        life -= power;
    }
}
