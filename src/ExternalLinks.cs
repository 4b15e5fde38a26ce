/*
 * Inspector-set arrays of page numbers and link strings, with no behaviour of its own.
 */
using UnityEngine;

public class ExternalLinks : MonoBehaviour {
	
	public int [] page; 
	public string [] link; 
	
}
