/*
 * A toggle for a named custom-mode option. Clicking flips the option's value in CustomModeConfig
 * unless the option is unset or locked. Both the click and setOptionToChange show the on or off
 * texture on the sibling "OnOrOff" under the same parent. setOptionToChange assigns the option and
 * its lock, and sets the icon to match.
 */
using UnityEngine;

public class SetCustomOption : MonoBehaviour {
	
	//the option that is being changed
	public string optionToChange = ""; 
	
	public Texture isOnTexture;
	public Texture isOffTexture;
	
	public bool isLocked;//can't change if locked
	
	public void OnMouseUp () {
		// An empty name means no option is assigned yet, so clicks do nothing. A locked option is
		// still displayed but never changes.
		if (optionToChange != "" && !isLocked){
			//get value of option in config
			//toggle it
			//set config value
			bool isOn = CustomModeConfig.isOn(optionToChange);
			
			isOn = !isOn;
			
			CustomModeConfig.setOn(optionToChange, isOn);
			
			Transform customToggleSubObjectTrans = transform.parent.FindChild("OnOrOff");
			GUITexture customSubRefTex = (GUITexture) customToggleSubObjectTrans.GetComponent("GUITexture");
			
			if (isOn){
				customSubRefTex.texture = isOnTexture;
			} else {
				customSubRefTex.texture = isOffTexture;
			}
					
		}
	}	
	
	
	public void setOptionToChange(string optionToChange, bool isLocked){
		this.optionToChange = optionToChange;
		this.isLocked = isLocked;
		
		// The icon comes from the stored config value rather than a default, so it matches the
		// current state from the start.
		bool isOn = CustomModeConfig.isOn(optionToChange);
			
		Transform customToggleSubObjectTrans = transform.parent.FindChild("OnOrOff");
		GUITexture customSubRefTex = (GUITexture) customToggleSubObjectTrans.GetComponent("GUITexture");
			
		if (isOn){
			customSubRefTex.texture = isOnTexture;
		} else {
			customSubRefTex.texture = isOffTexture;
		}
		
	}
	
}
