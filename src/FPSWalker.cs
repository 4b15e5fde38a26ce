/*
 * Drives a CharacterController from input each physics step: smoothed axis values build a ground
 * velocity, up to two jumps are allowed before landing, and gravity acts while airborne. The
 * move's collision flags decide whether the next step counts as grounded.
 */
using UnityEngine;
 

[RequireComponent(typeof(CharacterController))]
 
public class FPSWalker : MonoBehaviour
{	
	public float speed = 4.0f;
	private float jumpSpeed = 8.0f;
	private float gravity = 20.0f;
	private float backToZero = 2.0f;
	private float xMove;
	private float zMove;
	private int jumps;
	private int maxJump = 2;
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded;
	private CharacterController controller;
	private bool jumpBtn;
	
	
	
	    void Start()
	{
		controller = GetComponent<CharacterController>();
	}
		    
	void FixedUpdate()
	{	
		Controls();
		
		if (grounded)
		{	
			Move();	
		}
		
		if (jumpBtn && jumps < maxJump)
		{		
			Jump();
		}
		
		ApplyGravity();
		
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		// Contact is known only after the move, so Move and Controls act on the previous step's
		// grounded state.
		grounded = (flags & CollisionFlags.CollidedBelow) != 0;
	}
	
	void Jump()
	{
		jumps += 1;
		moveDirection.y = jumpSpeed;
	}
	
	void ApplyGravity()
	{
		if (!grounded)
		{
			moveDirection.y -= gravity * Time.deltaTime;
			// In the air the horizontal components are set on world axes, not turned by the
			// transform as in Move.
			moveDirection.x = xMove * speed;
			moveDirection.z = zMove * speed;   
		}
	}
	
	void Move()
	{		
		moveDirection = new Vector3(xMove, 0, zMove);    			
		moveDirection = transform.TransformDirection(moveDirection);		
	    moveDirection *= speed;		
		jumps = 0;
	}
	
	void Controls()
	{	
		
		  
		    
	    	
		
		jumpBtn = Input.GetButtonUp("Jump");
		
		
		
        if (Input.GetAxis("Horizontal") > 0 && xMove < 1)
		{	
			if (grounded)
			{
				// On the ground the axis ramps one unit per second toward the held direction, e.g.
				// 0 to 1 takes one second; in the air it jumps straight to full.
				xMove += Time.deltaTime;
			}
			else
			{
				xMove = 1;
			}
		}
		
		if (Input.GetAxis("Horizontal") < 0 && xMove > -1)
		{	
			if (grounded)
			{	
				xMove -= Time.deltaTime;
			}
			else
			{	
				xMove = -1;
			}
		}
		
		if (Input.GetAxis("Horizontal") == 0)
		{	
			if (xMove > 0.1f)
			{	
				// With no input it decays at backToZero units per second and snaps to 0 inside
				// ±0.1, e.g. 1.0 reaches zero in about half a second.
				xMove -= Time.deltaTime * backToZero;
			}
			else if (xMove < -0.1f)
			{	
				xMove += Time.deltaTime * backToZero;
			}
			else
			{	
			    xMove = 0.0f;
			}
		}
		
		
		
	
		
		
		
		
		
		if (Input.GetAxis("Vertical") > 0 && zMove < 1)
		{	
			if (grounded)
			{	
				zMove += Time.deltaTime;
			}
			else
			{	
				zMove = 1;
			}
		}	
		
		if (Input.GetAxis("Vertical") < 0 && zMove > -1)
		{	
			if (grounded)
			{	
				zMove -= Time.deltaTime;
			}
			else
			{	
				zMove = -1;
			}		
		}
				
		if (Input.GetAxis("Vertical") == 0)
		{	
			if (zMove > 0.1f)
			{	
				zMove -= Time.deltaTime * backToZero;
			}
			else if (zMove < -0.1f)
			{	
				zMove += Time.deltaTime * backToZero;
			}
			else		
			{	
				zMove = 0.0f;
			}	
		}
		
	
	}
	
	
}
