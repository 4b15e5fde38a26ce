/*
 * Exposes a material field in the inspector, and Awake does nothing with it.
 */
using UnityEngine;

public class SwapMaterial_i4 : MonoBehaviour {

    public Material mat;
    
    void Awake ()
    {
    }
}
