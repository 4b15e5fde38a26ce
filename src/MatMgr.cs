/*
 * Manages material selection on the tracked model. SetObj selects a part and blinks it white three
 * times, about 0.03 s per step. SetObjectMaterial applies a swatch index to the selected part 0.1
 * s later. AssignSwatch reads SysMgr.materialName and shows the matching swatch texture and label.
 * The other objects call in through SendMessage. All flows share SysMgr.isHighlighting,
 * SysMgr.materialName and SysMgr.materialType. selectedObj is the current part, and backupObj
 * keeps the last selected part so the blink can still restore it if the selection is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MatMgr : MonoBehaviour {
   
    public GameObject swatch;
    public TextMesh matTxtName;
    public Material whiteMaterial;
    
    private Material originalMaterial;
    private GameObject selectedObj;
    private GameObject backupObj;
    
    public string[] metalNames;
    public string[] plasticNames;
    public string[] twoNames;
    public string[] ecoNames;
    public string[] ropeNames;
    public string[] boulderNames;
    public string[] canopyNames;
    
    public Texture[] m_Swatch;
    public Texture[] p_Swatch;
    public Texture[] t_Swatch;
    public Texture[] e_Swatch;
    public Texture[] r_Swatch;
    public Texture[] b_Swatch;
    public Texture[] c_Swatch;
    
    public AudioClip sfx;
    public AudioClip selectSound;
    
    private static Dictionary<string, int> di; 

    private float blinkSpeed = 0.03f;
    
    // Use this for initialization
    void Start () {
    }
    
    /// <summary>
    /// originalMaterial is what the blink and CancelHighlight restore, so SetMat needs to arrive
    /// before SetObj for a given part.
    /// </summary>
    void SetMat(Material mat){
        originalMaterial = mat;
    }

    /// <summary>
    /// DontRequireReceiver lets this run quietly on parts without a ResetMaterial handler.
    /// RevertMaterial below sends the same message without that option, so it needs a receiver.
    /// </summary>
    public void ResetMaterial()
    {
        if(selectedObj != null) {
            selectedObj.SendMessage("ResetMaterial", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void RevertMaterial()
    {
        if(selectedObj != null) {
            selectedObj.SendMessage("ResetMaterial");
        }
    }
    /// <summary>
    /// Selecting a part records its current material name and shows it in white at once. It also
    /// tells the part's Highlight component to blink its child meshes, then starts the blink
    /// coroutine that alternates original and white.
    /// </summary>
    void SetObj(GameObject obj){
        PlaySelectSound();
        
        if(selectedObj == obj) {
            selectedObj = null;
        }
        
        if(selectedObj != null) {
            selectedObj = null;
        }

        selectedObj = backupObj = obj;
        SysMgr.isHighlighting = true;
        SysMgr.materialName = selectedObj.GetComponent<Renderer>().material.name;
        selectedObj.GetComponent<Renderer>().material = whiteMaterial;
        
        selectedObj.SendMessage("SetMaterialBlink", whiteMaterial);
        StartCoroutine(AssignMaterial());
    }

    public void HideHighlight(){
        if(selectedObj != null) {
            selectedObj = null;
        }
    }
    
    /// <summary>
    /// Acts only while a blink or colour change is running. It stops every coroutine on this
    /// component, including AssignColor and AssignSwatch, puts originalMaterial back on the part,
    /// and asks it to restore its child meshes.
    /// </summary>
    public void CancelHighlight(){
        if(SysMgr.isHighlighting)
        {
            StopAllCoroutines();
            selectedObj.GetComponent<Renderer>().material = originalMaterial;
            selectedObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
            SysMgr.isHighlighting = false;
        }

    }

    /// <summary>
    /// isHighlighting stays true until AssignColor, 0.1 s later, applies index i to the part if it
    /// is still selected.
    /// </summary>
    void SetObjectMaterial(int i)
    {
        SysMgr.isHighlighting = true;
        SysMgr.materialName = selectedObj.GetComponent<Renderer>().material.name;
        StartCoroutine(AssignColor(i));
    }

    /// <summary>
    /// If the selection was cleared during the 0.1 s wait, no material is applied, but
    /// isHighlighting is still reset.
    /// </summary>
    IEnumerator AssignColor(int i)
    {
        yield return new WaitForSeconds(0.1f);
        if(selectedObj) {
            selectedObj.SendMessage("SetMaterial", i);
        }
        SysMgr.isHighlighting = false;
    }

    /// <summary>
    /// Three steps, each blinkSpeed (0.03 s) apart, show original, white, then original again. The
    /// part ends on its original material about 0.09 s after SetObj.
    /// </summary>
    IEnumerator AssignMaterial(){
        yield return new WaitForSeconds(blinkSpeed);
        if(selectedObj) {
            selectedObj.GetComponent<Renderer>().material = originalMaterial;
            selectedObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
        }
        else {
            print ("###StopAllCoroutines() 1 Called!");
            StopAllCoroutines();
            backupObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
        }

        
        yield return new WaitForSeconds(blinkSpeed);
        if(selectedObj) {
            selectedObj.GetComponent<Renderer>().material = whiteMaterial;
            selectedObj.SendMessage("SetMaterialBlink", whiteMaterial);
        }
        else {
            print ("###StopAllCoroutines() 2 Called!");
            StopAllCoroutines();
            backupObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
        }
         
        yield return new WaitForSeconds(blinkSpeed);
        if(selectedObj) {
            selectedObj.GetComponent<Renderer>().material = originalMaterial;
            selectedObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
        }
        else {
            print ("###StopAllCoroutines() 3 Called!");
            StopAllCoroutines();
            backupObj.SendMessage("SetMaterialBlinkOrig", SysMgr.colorNumber);
        }
        
        // Reached only when the part stayed selected through all three steps.
        SysMgr.isHighlighting = false;

        yield return null;
    }
    
    void SetSwatch ()
    {
        StartCoroutine(AssignSwatch());
    }
    

    /// <summary>
    /// Runs one frame after SetSwatch. It takes the prefix before the first underscore and the word
    /// after it, sets materialType from the prefix, builds a display name and loads the matching
    /// swatch texture. For example, "pr_Blue" gives prefix "pr", type 1, cleaned name "Blue", label
    /// "BLUE" and p_Swatch[IndexOf(plasticNames, "Blue")].
    /// </summary>
    IEnumerator AssignSwatch()
    {
        yield return null;
        // The name must contain at least one underscore, otherwise mArr[1] is out of range. Any
        // segments after the second are dropped, so "m_cobalt_blue" yields only "cobalt".
        string[] mArr = SysMgr.materialName.Split('_');
        string prefix = mArr[0];    
        string newMat = mArr[1];    
        
        int index = 0;
        
        // materialType has to be set before CleanName runs, because CleanName picks its keyword
        // table from it. An unknown prefix leaves the previous type in place and matches none of
        // the blocks below, so no swatch changes.
        switch(prefix){
        case "m":
            SysMgr.materialType = 0;
            break;
        case "pr":
            SysMgr.materialType = 1;
            break;
        case "ps":
            SysMgr.materialType = 1;
            break;
        case "2":
            SysMgr.materialType = 2;
            break;
        case "e":
            SysMgr.materialType = 3;
            break;
        case "r":
            SysMgr.materialType = 4;
            break;
        case "b":
            SysMgr.materialType = 5;
            break;
        case "c":
            SysMgr.materialType = 6;
            break;
        }

        // The label is shown in upper case, but the lookup uses CleanName's mixed-case result. The
        // names arrays therefore need the exact spelling CleanName returns, such as "Bottle
        // Green". A name that isn't found gives index -1, and indexing a swatch array with -1
        // throws.
        string target = CleanName(newMat.ToLower());
        matTxtName.text = target.ToUpper();
        

        if(prefix == "m") {
            SysMgr.materialType = 0;
            index = System.Array.IndexOf(metalNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = m_Swatch[index];
        }

        if(prefix == "pr" || prefix == "ps") {
            index = System.Array.IndexOf(plasticNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = p_Swatch[index];
        }
        
        if(prefix == "2") {
            index = System.Array.IndexOf(twoNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = t_Swatch[index];
        }
        
        if(prefix == "e") {
            index = System.Array.IndexOf(ecoNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = e_Swatch[index];

        }
        
        if(prefix == "r") {
            index = System.Array.IndexOf(ropeNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = r_Swatch[index];
        }
        
        if(prefix == "b") {
            index = System.Array.IndexOf(boulderNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = b_Swatch[index];            
        }
        
        if(prefix == "c") {
            index = System.Array.IndexOf(canopyNames, target);
            swatch.GetComponent<Renderer>().material.mainTexture = c_Swatch[index];            
        }
    }
    
    /// <summary>
    /// Maps a lower-cased material word to a display colour by keyword, using the table for the
    /// current SysMgr.materialType. It returns an empty string when no keyword matches. Contains
    /// lets extra text around the keyword through, such as "blue (instance)".
    /// </summary>
    static string CleanName(string cName)
    {
        string name = string.Empty;
        
        if(SysMgr.materialType == 0 || SysMgr.materialType == 1) { 
            if(cName.Contains("aqua")) {
                name = "Aqua";
            }
            else if(cName.Contains("azure")) {
                name = "Azure";
            }
            else if(cName.Contains("beige")) {
                name = "Beige";
            }
            else if(cName.Contains("black")) {
                name = "Black";
            }
            else if(cName.Contains("blue") && !cName.Contains("cobalt")) {
                name = "Blue";
            }
            else if(cName.Contains("brownstone")) {
                name = "Brownstone";
            }
            else if(cName.Contains("bottle")) {
                name = "Bottle Green";
            }
            else if(cName.Contains("cherry")) {
                name = "Cherry";
            }
            else if(cName.Contains("chestnut")) {
                name = "Chestnut";
            }
            else if(cName.Contains("chocolate")) {
                name = "Chocolate";
            }
            else if(cName.Contains("cherry")) {
                name = "Cherry";
            }
            else if(cName.Contains("cobalt")) {
                name = "Cobalt Blue";
            }
            else if(cName.Contains("copper")) {
                name = "Copper";
            }
            else if(cName.Contains("forest")) {
                name = "Forest Green";
            }
            else if(cName.Contains("graystone")) {
                name = "Graystone";
            }
            else if(cName.Contains("green")) {
                name = "Green";
            }
            else if(cName.Contains("knotty")) {
                name = "Knotty Pine";
            }
            else if(cName.Contains("lime")) {
                name = "Lime";
            }
            else if(cName.Contains("medallion")) {
                name = "Medallion";
            }
            else if(cName.Contains("plum")) {
                name = "Plum";
            }
            else if(cName.Contains("red")) {
                name = "Red";
            }
            else if(cName.Contains("sand")) {
                name = "Sand";
            }
            else if(cName.Contains("silver")) {
                name = "Silver";
            }
            else if(cName.Contains("spring")) {
                name = "Spring";
            }
            else if(cName.Contains("tangerine")) {
                name = "Tangerine";
            }
            else if(cName.Contains("white")) {
                name = "White";
            }
            else if(cName.Contains("yellow")) {
                name = "Yellow";
            }
            
        }
        
        // The first match wins: anything containing "gray" becomes "Beige-Gray" before the other
        // pairs are tested. "redyellow" passes every earlier test and becomes "Red-Yellow".
        if(SysMgr.materialType == 2) { 
            if(cName.Contains("gray")) {
                name = "Beige-Gray";
            }
            else if(cName.Contains("red") && cName.Contains("beige")) {
                name = "Beige-Red";
            }
            else if(cName.Contains("blue")) {
                name = "Blue-Yellow";
            }
            else if(cName.Contains("chocolate")) {
                name = "Chocolate-Beige";
            }
            else if(cName.Contains("green")) {
                name = "Green-Beige";
            }
            else if(cName.Contains("plum")) {
                name = "Plum-Beige";
            }
            else if(cName.Contains("yellow") && cName.Contains("red")) {
                name = "Red-Yellow";
            }
            else if(cName.Contains("tangerine")) {
                name = "Tangerine-Beige";
            }
            
        }
        
        // From this type on, the checks are separate ifs, so the last match wins. "brownred"
        // becomes "Red", and a canopy name "greenbeige" becomes "Forest Green".
        if(SysMgr.materialType == 3) { 
            if(cName.Contains("blue")) {
                name = "Blue";
            }
            if(cName.Contains("brown")) {
                name = "Brown";
            }
            if(cName.Contains("green")) {
                name = "Hunter Green";
            }
            if(cName.Contains("red")) {
                name = "Red";
            }
        }
        
        if(SysMgr.materialType == 4) { 
            if(cName.Contains("red")) {
                name = "Red";
            }
            if(cName.Contains("green")) {
                name = "Green";
            }
            if(cName.Contains("black")) {
                name = "Black";
            }
        }

        if(SysMgr.materialType == 5) { 
            if(cName.Contains("desert")) {
                name = "Desert Sand";
            }
            if(cName.Contains("slate")) {
                name = "Slate";
            }
        }
        
        if(SysMgr.materialType == 6) { 
            if(cName.Contains("blue")) {
                name = "Blue";
            }
            if(cName.Contains("yellow")) {
                name = "Yellow";
            }
            if(cName.Contains("beige")) {
                name = "Beige";
            }
            if(cName.Contains("bronze")) {
                name = "Bronze";
            }
            if(cName.Contains("green")) {
                name = "Forest Green";
            }
        }
        
        return name;

    }
    
    /// <summary>
    /// Both sound methods play on this object's AudioSource, so the component must be present.
    /// </summary>
    void PlaySfx(){
        GetComponent<AudioSource>().PlayOneShot(sfx);
    }
    
    void PlaySelectSound(){
        GetComponent<AudioSource>().PlayOneShot(selectSound);
    }

}
