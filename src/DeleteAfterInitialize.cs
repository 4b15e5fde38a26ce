/*
 * Destroys its own GameObject once the delay set in seconds has passed after Start.
 */
using UnityEngine;
using System.Collections;

public class DeleteAfterInitialize : MonoBehaviour {

    public float seconds;
    
    // Use this for initialization
    IEnumerator Start () 
    {
        yield return new WaitForSeconds(seconds);
        Destroy(this.gameObject);
    }
    
}
