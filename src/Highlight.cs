/*
 * Applies swatch materials to a mesh on screens of one size class. On screens of the other class
 * it switches itself off and ignores messages. MatMgr messages ResetMaterial and SetMaterial to
 * the selected object. Each handler applies the material on this renderer, forwards the same
 * message to child, and SetMaterial also records the material's name in SysMgr.
 * SetMaterialBlinkOrig restores childMesh objects by sending them OrigMaterial, which puts back
 * defaultMaterial.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Highlight : MonoBehaviour {
    public bool iPhone4;
    public Material defaultMaterial;
    public Material[] mat;
    public GameObject[] childMesh;
    public GameObject child;
    
    private bool isIphone4;
    private Material currentMaterial;
    private bool canRun = true;

    void Awake()
    {
        // Sums width and height to pick the size class. For example, 960+640=1600 is below 1776
        // and counts as small, while 1280+720=2000 does not.
        int res = Screen.width + Screen.height;
        isIphone4 = res < 1776;   
        
        // The component stays active only when the iPhone4 flag matches the detected size class.
        // Disabling it in Awake also skips Start. SendMessage still reaches disabled components,
        // so canRun is what makes the handlers below do nothing.
        if(iPhone4 == false && isIphone4 == true) {
            mat = new Material[0];
            canRun = false;
            this.enabled = false;
            return;            
        }
        
        if(iPhone4 == true && isIphone4 == false) {
            mat = new Material[0];
            canRun = false;
            this.enabled = false;
            return;            
        }
    }
    
	// Use this for initialization
	IEnumerator Start () 
	{
	    // The default material goes on after a one-frame wait instead of during Start's first
	    // step.
	    yield return null;
	    gameObject.GetComponent<Renderer>().material = defaultMaterial;
	}
    
    public void ResetMaterial()
    {
        if(canRun == false) {
            return;
        }
        gameObject.GetComponent<Renderer>().material = defaultMaterial;
        if(child) {
            child.SendMessage("ResetMaterial");
        }
    }    

    public void SetMaterial(int i)
    {
        if(canRun == false) {
            return;
        }
        // i indexes mat directly, so callers must send an index within the array's length.
        gameObject.GetComponent<Renderer>().material = mat[i];
        
        if(child) {
            child.SendMessage("SetMaterial", i);
        }

        SysMgr.materialName = mat[i].name;

    }
    
    public void SetMaterialBlink(Material m)
    {
        if(childMesh.Length > 0) {
        }
    }
    
    public void SetMaterialBlinkOrig(int i)
    {
        if(childMesh.Length > 0) {
            foreach (GameObject go in childMesh) 
            {
                go.SendMessage("OrigMaterial");
            }
        }
    }
    
    void TurnBlink(Material mat){
    }
    
    void OrigMaterial(){
        GetComponent<Renderer>().material = defaultMaterial;
    }
    
    void ShowHighlight ()
    {
    }
    
    void HideHighlight ()
    {
    }

}
