using UnityEngine;

public class SwapMaterial_i4 : MonoBehaviour {

    public Material mat;
    
    void Awake ()
    {
        int res = Screen.width + Screen.height;
    }
}
