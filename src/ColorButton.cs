/*
 * Each instance stands for one of six colour combos. On Up it writes its number into
 * SysMgr.comboNum, shows the matching swatch and label, and broadcasts Change to the AR combo
 * object's hierarchy. A half-second lockout ignores repeat taps. SaveCombo appends the current
 * number to a PlayerPrefs string that holds one digit per saved combo.
 */
using UnityEngine;

public class ColorButton : MonoBehaviour {
	
	public enum Buttons{
		Combo1,
		Combo2,
		Combo3,
		Combo4,
		Combo5,
		Combo6
	}
	
	public Buttons buttons;
	public UISprite displaySprite;
	public UILabel displayLabel;
	
	private UIButton uiButton; 
	private bool canClick = true;
	
	void Start(){ 
		uiButton = GetComponent<UIButton>();
	}

	void Up(){
		if(canClick){
			canClick = false;
			
			SysMgr.instance.ButtonSound();
			switch (buttons){
				case Buttons.Combo1: Combo(1); break;
				case Buttons.Combo2: Combo(2); break;
				case Buttons.Combo3: Combo(3); break;
				case Buttons.Combo4: Combo(4); break;
				case Buttons.Combo5: Combo(5); break;
				case Buttons.Combo6: Combo(6); break;
			}
			// canClick stays false for 0.5 s, so any Up arriving in that window does nothing.
			Invoke("ResetClick", 0.5f);
		}
	}
	
	void Combo(int i){
		SysMgr.comboNum = i;
		UpdateDisplay();
	}
	
	void SaveCombo(){
		
		int displayNum = SysMgr.comboNum;
				
		SysMgr.comboString = PlayerPrefs.GetString ("comboString");
		string addThis = ""+displayNum;
		
		// Contains works because every combo number is a single digit from 1 to 6. For example,
		// with "135" stored, saving 3 is skipped and saving 4 gives "1354".
		if(SysMgr.comboString.Contains(addThis)){
			print("Color: "+displayNum + "already exists.");
		}else{
			SysMgr.comboString += addThis;		
			PlayerPrefs.SetString("comboString", SysMgr.comboString);
			SysMgr.instance.RebuildScrollView();
		}
		
		// Logged whether or not the combo was newly added.
		Analytics.instance.SaveCombo(displaySprite.spriteName, displayLabel.text);
	}
	
	void UpdateDisplay(){
		
		// A comboNum outside 1 to 6 leaves the swatch and label as they were, but ChangeMaterial
		// still runs.
		switch(SysMgr.comboNum){
			case 1: 
				displaySprite.spriteName = "Color1"; 
				displayLabel.text = "Spring, Tangerine, Beige"; 
				break;
			case 2: 
				displaySprite.spriteName = "Color2";
				displayLabel.text = "Silver, Cobalt Blue, Aqua"; 
				break;
			case 3: 
				displaySprite.spriteName = "Color3"; 
				displayLabel.text = "Red, Blue, Beige"; 
				break;
			case 4: 
				displaySprite.spriteName = "Color4"; 
				displayLabel.text = "Red, Blue, Yellow"; 
				break;
			case 5: 
				displaySprite.spriteName = "Color5"; 
				displayLabel.text = "Green, Chestnut, Beige"; 
				break;
			case 6: 
				displaySprite.spriteName = "Color6";
				displayLabel.text = "Aqua, Beige, Red"; 
				break;
		}
		
		ChangeMaterial();
	}
	
	void ChangeMaterial(){
		SysMgr.instance.comboObjAR.BroadcastMessage("Change", SendMessageOptions.DontRequireReceiver);
	}
	
	
	void DisableButton(){
		uiButton.isEnabled = false;
	}

	void EnableButton(){
		uiButton.isEnabled = true;
	}
	
	void ResetClick(){
		canClick = true;
	}
	
}
