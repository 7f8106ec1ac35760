/*
 * Lazily builds a static map from level-string characters to template objects loaded from
 * Resources. The first getComponentMap call instantiates every entry, and later calls return the
 * same dictionary. Each template survives scene loads, is parked far off to the side and
 * deactivated, so callers can clone it and activate the copy.
 */
using System.Collections.Generic;
using UnityEngine;


// singleton to handle instantiating and cacheing instances of various objects
// pulled in via Resources
public static class LevelObjects {
	
	/// <summary>
	/// Null until the first getComponentMap call; loading is skipped whenever it is non-null, so
	/// assigning it from outside replaces the whole table.
	/// </summary>
	public static Dictionary<char, GameObject> components;
	
	public static Dictionary<char, GameObject> getComponentMap() {	
	// Each character below must stay distinct, because Dictionary.Add throws on a duplicate key
	// and would stop the build partway with the field already non-null.
	if(components == null) {
		components = new Dictionary<char, GameObject>();
		// original components
		addComponent("block_with_spike_move_up", 'A');
		addComponent("boulder", 'B');
		addComponent("block_with_spike_move_left", 'C');
		addComponent("downward_spike", 'D');
		addComponent("boulder_with_star", 'E');
		addComponent("magic_gem", 'F');
		addComponent("box_with_key", 'G');
		addComponent("extra_life", 'H');
		addComponent("ice_block", 'I');
		addComponent("mud_block_with_key", 'J');
		addComponent("key", 'K');
		addComponent("left_spike", 'L');
		addComponent("spike_switch", 'M');
		addComponent("unbreakable_block", 'O');
		addComponent("multiplier_block", 'P');
		addComponent("box_with_star", 'Q');
		addComponent("right_spike", 'R');
		addComponent("block_with_spike_move_down", 'S');
		addComponent("time_add", 'T');
		addComponent("upward_spike", 'U');
		addComponent("diamond", 'V');
		addComponent("mud_block_with_star", 'W');
		addComponent("box", 'X');
		addComponent("boulder_with_key", 'Y');
		addComponent("block_with_spike_move_right", 'Z');
		// 1.2 components
		
		addComponent("block_with_spike_toggle_down_reverse", '1');
		addComponent("block_with_spike_toggle_up_reverse", '2');
		addComponent("block_with_spike_toggle_left_reverse", '3');
		addComponent("block_with_spike_toggle_right_reverse", '4');
		addComponent("block_with_spike_toggle_down", '5');
		addComponent("block_with_spike_toggle_up", '6');
		addComponent("block_with_spike_toggle_left", '7');
		addComponent("block_with_spike_toggle_right", '8');
		addComponent("disappearing_block_reverse", '9');
		addComponent("disappearing_block", '0');
		addComponent("door_exit", '!');
		addComponent("gear", '@');
		addComponent("mud_block", '#');
		addComponent("box_with_time", '$');
		addComponent("box_with_life", '%');
		addComponent("chest", '^');
		addComponent("star", '*');
		addComponent("display_background", '-');
		addComponent("through_block", '.');
		addComponent("invulnerable_block", ',');
		addComponent("speed_block", '>');
		addComponent("slow_block", '<');
		addComponent("door", '?');
		
		addComponent("chest_with_through_block", '&');
		addComponent("chest_with_invulnerable_block", '_');
		addComponent("chest_with_speed_block", '(');
		addComponent("chest_with_slow_block", ')');
		addComponent("chest_with_multiplier_block", '=');
		
	}		
		return components;
		
	}	
	
	private static void addComponent(string resourceName, char index) {
		// The instance is stored rather than the loaded asset, and DontDestroyOnLoad keeps it
		// alive across scene changes so the cached map stays valid.
		GameObject go = Object.Instantiate(Resources.Load(resourceName)) as GameObject;
		Object.DontDestroyOnLoad(go);
		components.Add(index, go);
		Vector3 goPos = go.transform.position;
		goPos.x = -2000; // move instantiated objects away from camera to avoid a split-second flash when game starts
		go.transform.position = goPos;
		// Copies instantiated from a deactivated template also start inactive, so callers must
		// activate each copy.
		go.SetActive(false);
	}
		
}
