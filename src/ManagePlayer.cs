using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles both keyboard input and on-screen buttons. The buttons only set flags, which Update
/// consumes.
/// </summary>
public class ManagePlayer:MonoBehaviour{
		protected float lastJumpTime;
		protected int jumpsRemaining;
		public static  bool canMove=true;
		private bool b_isrunning=false;
	public static bool canfire;
	
private bool moveMeRight;
	private bool moveMeLeft;
	private bool jumpMe;
		
		//should be able to jump 2 times 
		public int jumpCount=2;
		
		//needs to jumpdelay before
		public float jumpDelay=1f;

		public LayerMask playerMask; 

		private Transform myTrans;
		private Transform tagGround;
		private Transform tagGround2;
		private Rigidbody2D myBody;
		public bool isGrounded;
		public float moveSpeed = 0.1f;
		public float maxJumpVelocity =8f;

		private float hInput;

		public AudioClip leftFootSound ; 		
		public AudioClip rightFootSound ; 
	
	private Animator myAnim;

		public bool canMoveInAir = true;
		void Start () {
				myTrans = this.transform;
				myBody = GetComponent<Rigidbody2D> ();
				// Needs children named tag_ground and tag_ground2 under this object's name path.
				tagGround = GameObject.Find (this.name +"/tag_ground").transform;
				tagGround2 = GameObject.Find (this.name +"/tag_ground2").transform;
				
		myAnim = GetComponent<Animator>();
		}

	void PlayLeftFootSound()
	{
		if(leftFootSound)
		{
			AudioSource.PlayClipAtPoint(leftFootSound, transform.position);
		}
	}
		
	void PlayRightFootSound()
	{
			if(rightFootSound)
			{
				AudioSource.PlayClipAtPoint(rightFootSound, transform.position);
			}
	}		
		
		// Update is called once per frame
		void Update () {

		// While dead or finished, animations are cleared and all input is skipped.
		if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel) {
								myAnim.SetBool ("isrunning", false);
								myAnim.SetBool ("isjumping", false);
						return;
				}

				//Ray to green dot position must hit floor 
				isGrounded = Physics2D.Linecast (myTrans.position, tagGround.position, playerMask);
				if (!isGrounded) {
					isGrounded = Physics2D.Linecast (myTrans.position, tagGround2.position, playerMask);				
				}
				if (isGrounded) {
						canMove=true;
						// Touching ground refills the jump count every frame.
						jumpsRemaining = jumpCount;
				
				}
		
		
		Move (Input.GetAxisRaw ("Horizontal"));
	
		if  (Input.GetButtonDown ("Jump")) {
			
			if (isGrounded) {
				
				// If player is on the ground extinguish all jumps so he can't jump again while jumping
				jumpsRemaining = jumpCount - 1; 
				
				//Add velocity 
				GetComponent<Rigidbody2D>().velocity += maxJumpVelocity *  Vector2.up; 
				
				myAnim.SetBool ("isrunning", false);
				myAnim.SetBool ("isjumping", true);
				
				//Declare time of last jump
				lastJumpTime = Time.time; 
				
			} else if ( jumpsRemaining > 0) { 
				
				//Second, smaller jump
				GetComponent<Rigidbody2D>().velocity += maxJumpVelocity / 3f * Vector2.up; 
				
				myAnim.SetBool ("isrunning", false);
				myAnim.SetBool ("isjumping", true);
				
				jumpsRemaining--; 
				
			} 
			
		}


	if(hInput != 0){
		Move (hInput);
	}

	//mobile
	if(moveMeRight){
		// Button movement runs after the keyboard Move, so its velocity wins this frame. If both
		// buttons are held, left wins.
		Move (1);
	}
	if(moveMeLeft){
		Move (-1);
	}

	if(jumpMe){

		print("yes");

		print(jumpsRemaining);
				if  (isGrounded) { 
						
						
						
						// If player is on the ground extinguish all jumps so he can't jump again while jumping
						jumpsRemaining = jumpCount - 1; 
						
						//Add velocity 
						GetComponent<Rigidbody2D>().velocity += maxJumpVelocity *  Vector2.up; 

						myAnim.SetBool ("isrunning", false);
						myAnim.SetBool ("isjumping", true);

						//Declare time of last jump
						lastJumpTime = Time.time; 
						
						
						
				} else if ( jumpsRemaining > 0 && Time.time - lastJumpTime > jumpDelay) { 
						
						GetComponent<Rigidbody2D>().velocity += maxJumpVelocity * Vector2.up; 

						myAnim.SetBool ("isrunning", false);
						myAnim.SetBool ("isjumping", true);

						jumpsRemaining--; 
						
				} 
			
				// Clearing the flag makes one tap give one jump.
				jumpMe = false;

	}



		}//end update
	




	public void Move(float horizontalInput){
	// With air control off, input is ignored in the air and horizontal velocity is kept.
	if (!canMoveInAir && !isGrounded) {
								myAnim.SetBool ("isrunning", false);
								myAnim.SetBool ("isjumping", false);

								return;
						}

		Vector2 v = GetComponent<Rigidbody2D> ().velocity;
		v.x = horizontalInput * moveSpeed;
		GetComponent<Rigidbody2D>().velocity = v;


		if (horizontalInput != 0) {	
			myAnim.SetBool ("isrunning", true);
			myAnim.SetBool ("isjumping", false);
					// The sign of the input flips the sprite, and raw axis input of -1, 0 or 1
					// keeps the scale at ±0.09.
					myTrans.localScale = new Vector3 (horizontalInput * 0.09f, 0.09f, 1f);
				} else {
			myAnim.SetBool ("isrunning", false);
			myAnim.SetBool ("isjumping", false);
				}

	}
	
	/// <summary>
	/// Follows the same rules as the button jump in Update, including jumpDelay on the second jump.
	/// </summary>
	public void Jump()
	{
		//If player is grounded and tries to jump
		if  (isGrounded) { 
			
			
			
			// If player is on the ground extinguish all jumps so he can't jump again while jumping
			jumpsRemaining = jumpCount - 1; 
			
			//Add velocity 
			GetComponent<Rigidbody2D>().velocity += maxJumpVelocity *  Vector2.up; 

			myAnim.SetBool ("isrunning", false);
			myAnim.SetBool ("isjumping", true);

			//Declare time of last jump
			lastJumpTime = Time.time; 
			
			
			
		} else if ( jumpsRemaining > 0 && Time.time - lastJumpTime > jumpDelay) { 
			
			GetComponent<Rigidbody2D>().velocity += maxJumpVelocity * Vector2.up; 

			myAnim.SetBool ("isrunning", false);
			myAnim.SetBool ("isjumping", true);

			jumpsRemaining--; 
			
		} 
		
	}
	


		public void StartMoving(float horizonalInput) {
				hInput = horizonalInput;
		}

	//mobile
	public void MoveRight()
	{
	// Movement cannot start while dead, finished, or when canMove is false.
	if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel ||!canMove) {
				return;
		}
		moveMeRight = true;
	}
	//mobile
	public void StopMoveRight()
	{
		// While dead or finished the right flag is left unchanged.
		if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel) {
						return;
				}
		
		moveMeRight = false;
		}
	//mobile
	public void MoveLeft()
	{
		if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel ||!canMove){
						return;
				}
		moveMeLeft = true;
	}
	//mobile
	public void StopMoveLeft()
	{
		moveMeLeft = false;
	}

	//mobile
	public void MobileJump()
	{
		if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel ||!canMove){
						return;
				}
		jumpMe = true;
	}

	//mobile
	public void StopMobileJump()
	{
		jumpMe = false;
	}

	public void FireFireBall()
	{
		if (UIManager.bPlayerIsDead || UIManager.bFinishedLevel ||!canMove){
						return;
				}
		// Only raises the static flag; nothing here lowers it.
		canfire = true;
	}




	public void goToMap(){
		Application.LoadLevel ("stages");
	}


}//endcontroller
