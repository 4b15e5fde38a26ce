/*
 * Does the same job as Highlight, but classifies the screen by width alone. On blink it swaps
 * childMesh materials and later restores the exact material each child had. SetMaterialBlink sends
 * TurnBlink to every childMesh object, which saves its current material and shows the given one.
 * SetMaterialBlinkOrig sends OrigMaterial, which puts the saved material back. ResetMaterial and
 * SetMaterial apply defaultMaterial or mat[i] and forward to child, and SetMaterial also records
 * the material's name in SysMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Highlight_i4 : MonoBehaviour {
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
        // Widths up to 960 count as the small class, so 960 matches and 1024 does not.
        isIphone4 = Screen.width <= 960;   
        
        // A mismatch between the iPhone4 flag and the detected class disables the component. Start
        // is then skipped, and canRun stops the handlers, because SendMessage still reaches
        // disabled components.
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
	    yield return null;
	    gameObject.GetComponent<Renderer>().material = defaultMaterial;

	}
    
    void ResetMaterial()
    {
        if(canRun == false) {
            return;
        }
        gameObject.GetComponent<Renderer>().material = defaultMaterial;
        if(child) {
            child.SendMessage("ResetMaterial");
        }
    }    

    void SetMaterial(int i)
    {
        if(canRun == false) {
            return;
        }
        gameObject.GetComponent<Renderer>().material = mat[i];
        
        if(child) {
            child.SendMessage("SetMaterial", i);
        }

        SysMgr.materialName = mat[i].name;

    }
    
    void SetMaterialBlink(Material m)
    {
        if(childMesh.Length > 0) {
            foreach (GameObject go in childMesh) 
            {
                go.SendMessage("TurnBlink", m);
            }
        }
    }
    
    void SetMaterialBlinkOrig(int i)
    {
        if(childMesh.Length > 0) {
            foreach (GameObject go in childMesh) 
            {
                go.SendMessage("OrigMaterial");
            }
        }
    }
    
    void TurnBlink(Material mat){
        // Stores the renderer's current material so OrigMaterial can restore it after the blink.
        currentMaterial = GetComponent<Renderer>().material;
        GetComponent<Renderer>().material = mat;
    }
    
    void OrigMaterial(){
        // Restores whatever TurnBlink last saved. If no TurnBlink has arrived yet, currentMaterial
        // is still null.
        GetComponent<Renderer>().material = currentMaterial;
    }
    
    void ShowHighlight ()
    {
    }
    
    void HideHighlight ()
    {
    }

}
