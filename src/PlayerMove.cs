using UnityEngine;
using System;

[RequireComponent (typeof (DealDamage))]
[RequireComponent (typeof (AudioSource))]
[RequireComponent (typeof (CharacterMotor))]
public class PlayerMove : MonoBehaviour {



	int isonidoActivo;


	public float accel = 70f;						//How fast you accelerate
	public float airAccel = 18f;                    //How fast you accelerate when in the air
	public float decel = 0.16f;						//How fast you normally decelerate. If you hold down the movement keys, you will decelerate at (maxSpeed - decel) per frame
	public float airDecel = 0.02f;                  //How fast you normally decelerate when in the air
	[Range(0, 5)]	public float rotateSpeed = 5.7f;					//How fast you rotate to the direction you're moving, BE WARY: This number is high. Generally, 5 is the highest you want to go.
	[Range(0, 5)] public float airRotateSpeed = 5.7f;             //How fast you rotate to the direction you're moving when in the air, BE WARY: This number is high. Generally, 5 is the highest you want to go.
	public float maxSpeed = 9f;                     //How fast you can possibly move
	public float slopeLimit = 40;                   //How steep of a slope can you walk up before sliding down
	public float slideAmount = 35f;						//How much force to slide down the slope weith
    public float movingPlatformFriction = 9.5f;     //How much friction a rigidbody a player sits on has. This is a multiplier of the platform's velocity to add to the player's forward movement, to make him speedup walk with the platform, 
                                                    //or on a rigidbody, add forward or backward based on the rigidbody's direction
    public Vector3 jumpForce = new Vector3(0, 13, 0);    //How much force to jump up with
    public Vector3 secondJumpForce = new Vector3(0, 13, 0); //How much force to use on second jump (generally more then first jump)
    public Vector3 thirdJumpForce = new Vector3(0, 13, 0);  //How much force to use on third jump (generally more then first and second jump)
    public float jumpDelay = 0.05f;                 //How long to wait before jumping after hitting the ground
    public float jumpLeniancy = 0.17f;              //If you press jump how soon before you hit your feet on the ground will the computer realize you had pressed jump
    
    public Transform mainCam;
	public Transform floorChecks;
    public Transform attackChecks;
    public Animator animator;
	public AudioClip jumpSound;
	public AudioClip landSound;
    public bool caminaSolo;
    public bool ataque;
    public bool volar;
    private bool sonidoActivo = true;
    private Health myHealth;
    public float h;
    [HideInInspector()] public int onEnemyBounce;
	private int onJump;
    public bool grounded;
	private Transform[] floorCheckers;
    private Transform[] AttackCheckers;
	private Quaternion screenMovementSpace;
	private float airPressTime;
	private float groundedCount;
	private float curAccel;
	private float curDecel;
	private float curRotateSpeed;
	private float slope;
	private Vector3 direction;
	private Vector3 moveDirection;
	private Vector3 screenMovementForward;
	private Vector3 screenMovementRight;
    private CharacterMotor characterMotor;
    private EnemyAI enemyAI;
    private DealDamage dealDamage;
    private float tiempoFinAtaque;
    private bool saltoVolar;
    GUIManager myGUI;
	
	void Awake () {




        // A missing "sonido" key reads as 1, so sound starts on; any stored value other than 1
        // turns jump and landing sounds off.
        isonidoActivo = PlayerPrefs.GetInt("sonido", 1);

        if (isonidoActivo == 1)
        {

            sonidoActivo = true;

        }
        else
        {

            sonidoActivo = false;

        }

        // Needs an object named "Main Camera" carrying a GUIManager. Touch input and the pause,
        // reset and exit buttons all go through it.
        myGUI = GameObject.Find("Main Camera").GetComponent<GUIManager>();
        myHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<Health>();
		// Fallback creates one child check at the player's origin, so IsGrounded has something to
		// cast from.
		if(!floorChecks)
		{
			floorChecks = new GameObject().transform;
			floorChecks.name = "FloorChecks";
			floorChecks.parent = this.transform;
			floorChecks.position = this.transform.position;
			GameObject check1 = new GameObject();
			check1.name = "Check1";
			check1.transform.parent = floorChecks;
			check1.transform.position = this.transform.position;

			Debug.LogWarning("No 'floorChecks' assigned to PlayerMove script, so a single floorcheck has been created", floorChecks);
		}
		if(this.tag != "Player")
		{
			this.tag = "Player";
			Debug.LogWarning("PlayerMove script assigned to object without the tag 'Player', tag has been assigned automatically", this.transform);
		}
        mainCam = GameObject.FindGameObjectWithTag("MainCamera").transform;
        dealDamage = GetComponent<DealDamage>();
        characterMotor = GetComponent<CharacterMotor>();
        // Built after the fallback. An assigned floorChecks with no children gives an empty array,
        // and the player is then never grounded.
        floorCheckers = new Transform[floorChecks.childCount];
        for (int i = 0; i < floorCheckers.Length; i++)
        {
            floorCheckers[i] = floorChecks.GetChild(i);
        }
	}


	void Update () {
        // Start by seeing if we're grounded.
        grounded = IsGrounded();
        //We need to manage our jump "animation"
        JumpCalculations();
        //Button presses last one frame, so the flying jump is read here and carried out in the next physics step.
        if (Input.GetButtonDown("Jump") && volar)
        {
            saltoVolar = true;
        }
        //Determine our current acceleration, decleration and rotate speed, based on whether we're grounded or not.
        curAccel = (grounded) ? accel : airAccel;
        curDecel = (grounded) ? decel : airDecel;
        curRotateSpeed = (grounded) ? rotateSpeed : airRotateSpeed;
        //We want to adjust our controls based on the camera angles. This is called screen space, as it means that the up is always the way the camera is facing.
        screenMovementSpace = Quaternion.Euler(0, mainCam.eulerAngles.y, 0);
        screenMovementForward = screenMovementSpace * Vector3.forward;
        screenMovementRight = screenMovementSpace * Vector3.right;
        //We're grabbing the horizontal axis from our little friend Keyboard and setting him equal to h.

        if (ataque)
        {

			
			// An attack lasts 0.75 s from the press. While it runs, h is not read from the axis,
			// so the player stays stopped.
			if (Time.time > tiempoFinAtaque)
            {
                ataque = false;


            }

        }


		// Keyboard and axis input on every platform except Android and iPhone, which use touch
		// zones instead.
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {

			
			if(!ataque)
			{
				

			h = Input.GetAxisRaw ("Horizontal");
			}

			
            // Auto-walk overrides the axis every frame. An attack press that follows still zeroes
            // h.
            if(caminaSolo)
			{
				

				h = 1;
			}

			if(Input.GetButtonDown("Ataque"))
			{
			
				ataque = true;
				tiempoFinAtaque = Time.time + 0.75f;
				h = 0;
					
			}
			
		}else {

			if(Input.touchCount > 0 )
			{
				// While paused, with no reset or exit prompt open, any new touch unpauses.
				if (myGUI.pause == true && myGUI.reset == false && myGUI.exit == false)
				{

					for (int i = 0; i < Input.touchCount; i++)
					{
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{
							myGUI.unpause_game();
						}
					}

				}
				else
				{
                    

					// While a finger is down, h keeps its last value unless a walk zone is
					// touched. It only returns to 0 when no finger is down.
					for (int i = 0; i < Input.touchCount; i++)
					{
						// Zones use integer screen division. With width 800: walk right 100 to
						// 265, walk left below 100 (both bottom half), pause top-left, exit
						// top-right above 700, reset 351 to 533 bottom half.
						if (Input.GetTouch(i).position.x >= Screen.width / 8 && Input.GetTouch(i).position.x < Screen.width / 3 && Input.GetTouch(i).position.y < Screen.height / 2)
						{

							if (!caminaSolo)
							{
								h = 1;
							}

						}
						else if (Input.GetTouch(i).position.x < Screen.width / 8 && Input.GetTouch(i).position.y < Screen.height / 2)
						{
							if (!caminaSolo)
							{
								h = -1;
							}

						}
						else if (Input.GetTouch(i).position.x < Screen.width / 8 && Input.GetTouch(i).position.y > Screen.height / 2)
						{
                            if (myGUI.pause == false)
                            {

                                if (Input.GetTouch(i).phase == TouchPhase.Began)
                                {
                                    myGUI.pause_game();
                                }
                            }

                        }
                        else if (Input.GetTouch(i).position.x >  Screen.width  - Screen.width / 8 && Input.GetTouch(i).position.y > Screen.height / 2)
                        {
                            if (myGUI.pause == false)
                            {



                                if (Input.GetTouch(i).phase == TouchPhase.Began)
                                {
                                    myGUI.pregunta_exit();
                                }

                            }

                        }
                        else if (Input.GetTouch(i).position.x > Screen.width / 2 - 50
                                 && Input.GetTouch(i).position.x < Screen.width - Screen.width / 3
                                 && Input.GetTouch(i).position.y < Screen.height / 2 && myGUI.pause == false)
                        {

                            if (Input.GetTouch(i).phase == TouchPhase.Began)
                            {
                                myGUI.pregunta_reset();
                            }
                        }
					}
				}
			}else
			{
				
				if(caminaSolo)
				{
					h = 1;
				}else
				{
					h = 0;
				}
					
			}
		}

        //We need to create a direction vector with our frame's direction.
        direction = Vector3.right * h;
        // Movement target is one unit left or right of the player. With h = 0 the target is the
        // player's own position.
        moveDirection = transform.position + direction;

        //We set our animator variables up here.
        if (animator)
        {
            animator.SetFloat("DistanceToTarget", characterMotor.DistanceToTarget);
            animator.SetBool("Grounded", grounded);
            animator.SetBool("Ataque", ataque);

        }
        // Pins z at -200 every frame so all movement stays on the side-scrolling plane.
        rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y,-200.0f));

    }

	void FixedUpdate(){
        // Uses moveDirection and the accel values last computed in Update.
        characterMotor.MoveTo(moveDirection, curAccel, 0.2f, true);
        //If our rotateSpeed is not equal to 0 and we're moving, rotate.
        if (rotateSpeed != 0 && direction.magnitude != 0)
        {
            characterMotor.RotateToDirection(moveDirection, curRotateSpeed * 5, true);
        }
        characterMotor.ManageSpeed(curDecel, maxSpeed, true);

        //Sliding code.
        if (grounded && slope > slopeLimit)
        {
            // A constant downward push, applied only while standing on a slope steeper than
            // slopeLimit.
            Vector3 slopeSlide = new Vector3(0, -slideAmount, 0);
            rigidbody.AddForce(slopeSlide, ForceMode.Force);
        }

        if (saltoVolar)
        {
            saltoVolar = false;
            //jump
            direction = Vector3.up * 5;
            moveDirection = transform.position + direction;
            characterMotor.MoveTo(moveDirection, curAccel, 0.7f, true);

            Debug.Log("WW");

        }
    }

	void OnCollisionStay (Collision other){
		// Applies only to Untagged colliders and only while grounded.
		if(other.collider.tag != "Untagged" || grounded != true)
			return;
		// With no input on a walkable slope, residual drift below 2 units/s is cancelled so the
		// player doesn't creep.
		if(direction.magnitude == 0 && slope < slopeLimit)
		{
            if (rigidbody.velocity.magnitude < 2)
            {
                rigidbody.velocity = Vector3.zero;
            }
		}
	}
	
	private bool IsGrounded(){
       // Each ray reaches half the collider's height plus 0.05, so checkers at the collider's
       // centre height detect floor just below the feet.
       float heightToCheck = collider.bounds.extents.y;
        for (int i = 0; i < floorCheckers.Length; i++)
        {
            RaycastHit hit;
            if (Physics.Raycast(floorCheckers[i].position, Vector3.down, out hit, heightToCheck + 0.05f))
            {
                // A trigger hit counts as no floor for this checker, and the next checker is
                // tried.
                if (!hit.transform.collider.isTrigger)
                {
                    slope = Vector3.Angle(hit.normal, Vector3.up);
                    // A stomp only counts while falling. onEnemyBounce counts consecutive stomp
                    // checks and resets on any other floor.
                    if (hit.transform.tag == "Enemy" && rigidbody.velocity.y < 0)
                    {
                        enemyAI = hit.transform.GetComponent<EnemyAI>();
                        enemyAI.BouncedOn();
                        onEnemyBounce += 1;

                        

                        dealDamage.Attack(hit.transform.gameObject, 1, 0, 0);
                            

                    }
                    else
                    {
                        onEnemyBounce = 0;
                    }
                    if (hit.transform.tag == "MovingPlatform" || hit.transform.tag == "Pushable")
                    {
                        var platformMovement = hit.transform.rigidbody.velocity;
                        // Platform velocity is scaled per frame, e.g. 2 units/s × 9.5 × 0.02 s
                        // adds 0.38 units/s to the player.
                        rigidbody.velocity += platformMovement * movingPlatformFriction * Time.deltaTime;
                    }
                    // The first checker with a solid hit decides, and slope comes from that hit
                    // alone.
                    return true;
                }
            }
        }
        return false;
	}

	private void JumpCalculations(){
        //Calculate groundedness. If grounded, increase grounded count, else, you're in the air and grounded = 0;
        groundedCount = (grounded == true) ? groundedCount += Time.deltaTime : groundedCount = 0;

        //Landing sound.
        if (groundedCount < 0.25 && groundedCount != 0 && !audio.isPlaying && landSound){
            if(rigidbody.velocity.y < 1 && sonidoActivo)
            {
                // Volume scales with vertical speed, e.g. landing at -10 gives 0.25.
                audio.volume = Mathf.Abs(rigidbody.velocity.y) / 40;
                audio.clip = landSound;
                audio.Play();
            }
		}
		//if we press jump, set airPressTime = Time.time. This acts as our jump checker in the air in case the player pressed the jump button before landing.
		if(Input.GetButtonDown("Jump") && !grounded)
		{
			airPressTime = Time.time;
		}
        //Here, we're checking to see if we can jump.
			if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {

				if (Input.GetButtonDown("Jump") && grounded && slope < slopeLimit)
				{
					
					Jump (jumpForce);
				}

                if (Input.GetButtonDown("Pausa"))
                {
                    if (!myGUI.pause)
                    {

                        myGUI.pause_game();

                    }
                    else
                    {

                        myGUI.unpause_game();
                    }
                }

                if (Input.GetButtonDown("Reset"))
                {
                    if (!myGUI.pause)
                    {


                        myGUI.pregunta_reset();
                    }
                
                }

                if (Input.GetButtonDown("Exit"))
                {
                    if (!myGUI.pause)
                    {


                        myGUI.pregunta_exit();
                    }
                
                }
                
			}else if(grounded && slope < slopeLimit) {
				if(Input.touchCount > 0 )
				{
					for (int i = 0; i < Input.touchCount; i++)
					{

						// Touch jump is the bottom-right eighth of the screen and, unlike the
						// keyboard jump, waits jumpDelay after landing.
						if (Input.GetTouch(i).position.x >= Screen.width - Screen.width / 8 && Input.GetTouch(i).position.y < Screen.height / 2 && groundedCount > jumpDelay)
						{
							if (Input.GetTouch(i).phase == TouchPhase.Began && !myGUI.pause)
							{
								Jump(jumpForce);
								
							}
						
						}
					
					}
				}
			}
	}

	//Jump, simple as can be, but it calls an audio effect when we jump.
	public void Jump(Vector3 jumpVelocity){

        if (jumpSound && sonidoActivo){
            audio.volume = 1;
            audio.clip = jumpSound;
            audio.Play();
		}
        // Only the y component is used, added to the current velocity.
        rigidbody.velocity += Vector3.up * jumpVelocity.y;
        airPressTime = 0;
        
    }



    public void JumpOverEnemigo(Vector3 jumpVelocity)
    {

        if (jumpSound && sonidoActivo)
        {
            audio.volume = 1;
            audio.clip = jumpSound;
            audio.Play();
        }
        // Vertical speed is cleared first so the bounce height doesn't depend on how fast the
        // player fell. The force is applied in local space.
        rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, rigidbody.velocity.z);
        rigidbody.AddRelativeForce(jumpVelocity, ForceMode.VelocityChange);
        airPressTime = 0;


    }
}
