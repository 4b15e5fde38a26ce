/*
 * Shifts the object along world X and Z each physics step by the input axes times moveForce per
 * second, bypassing physics and collision.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	
	
	public float moveForce;
	
	
	
	
	
	
	
	
	void FixedUpdate ()
	{
		
		if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
		{
			
			Vector3 tempTrans = transform.position;
			
			tempTrans.x += Input.GetAxis("Horizontal")*Time.deltaTime * moveForce;
			
			
			
			tempTrans.z += Input.GetAxis("Vertical")*Time.deltaTime * moveForce;
			
			transform.position = tempTrans;
		}		
	}
}
