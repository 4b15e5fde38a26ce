/*
 * Swatch button that, when sent Up, applies its colour number to the selected object through
 * matMgr and records the material type and colour in SysMgr.
 */
using UnityEngine;

public class ColorSwatch : MonoBehaviour {

    public GameObject matMgr;
    public TextMesh title;
    public string swatchName;
    public int num;
    public MatType mType;

    bool canClick = true;

    void Up ()
    {
        if (SysMgr.isHighlighting)
        {
            return;
        }

        // tappedUI is set even when clicking is disabled, so ClickObj does not also treat this tap
        // as a scene selection; it clears after 0.5 s.
        SysMgr.tappedUI = true;
        Invoke("ResetTap", 0.5f);
        if (!canClick)
            return;
        SysMgr.materialType = (int)mType;
        SysMgr.colorNumber = num;
        title.text = swatchName.ToUpper();
        matMgr.SendMessage("SetObjectMaterial", num);
        // The swatch refresh and sound come 0.1 s after the material change.
        Invoke("SetSwatch", 0.1f);
    }

    void SetSwatch ()
    {
        matMgr.SendMessage("SetSwatch");
        matMgr.SendMessage("PlaySfx");
    }

    void ResetTap ()
    {
        SysMgr.tappedUI = false;
    }

    void Activate ()
    {
        canClick = true;
    }

    void Deactivate ()
    {
        canClick = false;
    }

    public enum MatType
    {
        Metal,
        Plastic,
        TwoColor,
        Eco,
        Rope,
        Boulder,
        Tarp
    }
}
