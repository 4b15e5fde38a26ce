/*
 * Turns this object's renderer off at Awake when disable is false, and leaves it on when disable
 * is true.
 */
using UnityEngine;

public class DisableRender : MonoBehaviour {
    public bool disable;
    
    void Awake ()
    {
        if(disable == false) {
            GetComponent<Renderer>().enabled = false;
        }
    }
}
