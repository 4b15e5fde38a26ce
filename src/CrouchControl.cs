/*
 * Puts the player into walk, crouch, crawl, slide or climb states when it enters trigger colliders
 * with matching tags, setting flags here and in SysMgr and cross-fading the matching animation
 * clip. Start begins in the walk state; each trigger entry clears the movement flags, then sets
 * the state matching the tag.
 */
using UnityEngine;

public class CrouchControl : MonoBehaviour
{
	
	
	public Transform camWalk;
	public Transform camCrouch;
	public Transform camCrawl;
	public GameObject target;
	public float transitionSpeed;
	
	public Animation anim;
	
	public bool activateOnEditor;
	
	/// <summary>
	/// Static, so every instance shares one set of flags; each change is copied into SysMgr's
	/// matching field.
	/// </summary>
	public static bool isWalking, isCrouching, isCrawling,isSliding, isClimbing;
	

	void Start(){
		
		
		if (activateOnEditor && Application.isEditor) {
			
			
			SysMgr.canTap = true;
			SysMgr.canInteract = true;
			
			
			System.GC.Collect();
		}
		
		
		isWalking = SysMgr.isWalking = true;	
		
		
		SysMgr.disableGravity = false;
		SysMgr.isClimbing = false;
		isClimbing = false;
		anim.Play("WalkControl");
		
	}
	
	void OnControllerColliderHit(ControllerColliderHit col){
		
		
		
		
	}
	
	void OnTriggerEnter(Collider col){
		
		
		// Runs before the tag checks, so entering any trigger, whatever its tag, ends the current
		// state, and the guards below then always pass.
		ResetFlags();
		
		if (col.gameObject.tag == "Crouch" && !isCrouching)
		{
			
			Crouch();
		}
		
		if (col.gameObject.tag == "Crawl" && !isCrawling)
		{
			
			Crawl();
		}
		
		
		if (col.gameObject.tag == "Walk" && !isWalking)
		{
			
			Walk();
		}
		
		
		if (col.gameObject.tag == "Slide" && !isSliding)
		{
			
			Sliding();
		}
		
		
		if (col.gameObject.tag == "Ladder" && !isClimbing)
		{
			
			Climb();
		}
		
		
			
		
	}
	
	void OnTriggerStay(Collider col){
		
		
		
		
	}
	
	void OnTriggerExit(Collider col){
		
		if (col.gameObject.tag == "Ladder")
		{
			
			// Only SysMgr's flags change here; the local isClimbing stays set until the next
			// trigger entry or Walk.
			SysMgr.disableGravity = SysMgr.isClimbing = false;
		}
	}
	
	void Crouch(){
		
		
		isCrouching = SysMgr.isCrouching = true;
		
		
		
		
		anim.CrossFade("CrouchControl", transitionSpeed);
		
		
	}
	
	void Crawl(){
	
		
		
		isCrawling = SysMgr.isCrawling = true;
			
		
		
		
		anim.CrossFade("CrawlControl", transitionSpeed);		
		
		
		
	}
	
	
	void Walk(){
		
		
		
		isWalking = SysMgr.isWalking = true;
		
		
		
		SysMgr.disableGravity = false;
		SysMgr.isClimbing = false;
		isClimbing = false;
		
		
		anim.CrossFade("WalkControl", transitionSpeed);
			
		
		
	}
	
	
	void Sliding(){
		
		
		isSliding = SysMgr.isSliding = true;
	
	}
	
	void Climb(){
		
		
		SysMgr.disableGravity = true;
		isClimbing = SysMgr.isClimbing = true;
		
		
	
	}
	
	
	void ResetFlags(){
		
		
		isClimbing = false;
		isSliding = false;
		SysMgr.isCrawling = false;
		SysMgr.isCrouching = false;
		SysMgr.isWalking = false;
		isCrawling = false;
		isCrouching = false;
		isWalking = false;
	}
	
	
	
	
}
