/*
 * Declares an empty component class; attaching it adds no behaviour.
 */
using UnityEngine; 

class NonCachingLoad : MonoBehaviour { 
	
	
	
	
	
	
	
	
		
		
	
	
	
	
		
}
