/*
 * Room editor scene. Start reads the room being edited, adds 21 background characters before and
 * after it, and places one editable tile per grid cell, tallying keys, entries, exits and stars in
 * BuilderGlobals. A character-to-sprite map is built on first use and serves tile lookups. Static
 * event subscriptions let the block selection, popup, save and share components fetch sprites, or
 * get the edited room back as a string. getRoomString reads each tile's current character and
 * drops the padding rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelBuilder : MonoBehaviour {
	
	/// <summary>
	/// Prefab copied into the extra columns beside the grid on wider screens.
	/// </summary>
	public GameObject backgroundFill;
	
	public static event musicHandler setPlayback;
	public static event menuMusicHandler stopMenuMusic;

	public delegate void musicHandler (string action);
	public delegate void menuMusicHandler ();
	
	/// <summary>
	/// Built on first use by getComponentMap and cleared in OnEnable, so each enable reloads the
	/// sprites.
	/// </summary>
	private Dictionary<char, Sprite> components = null;
	
	/// <summary>
	/// Holds one tile per cell at index y * xGrids + x. getRoomString reads it back in that order.
	/// </summary>
	private GameObject[] levelObjects;
	
	private bool addedBuffer = false;
	
	public static event selectionPopupHandler initializeSelectionPopup;
	public delegate void selectionPopupHandler ();
	
	//fetching blocks to display
	
	public void OnEnable () {
		components = null;
		// Other components call these static events to get sprites or the room string. OnDisable
		// removes each handler so a disabled builder is no longer called.
		BlockSelection.getBlock += getBlock;
		BlockSelectionPopup.getBlocks += getComponentMap;
		BlockPopupShow.getBlock += getBlock;
		SaveBuiltRoom.getRoomString += getRoomString;
		ShareButton.getRoomString += getRoomString;
	}
	
	public void OnDisable () {
		BlockSelection.getBlock -= getBlock;
		BlockSelectionPopup.getBlocks -= getComponentMap;
		BlockPopupShow.getBlock -= getBlock;
		SaveBuiltRoom.getRoomString -= getRoomString;
		ShareButton.getRoomString -= getRoomString;
	}
	
	/// <summary>
	/// Returns null for a character with no entry in the map.
	/// </summary>
	public Sprite getBlock (char block) {
		if (components == null) {
			getComponentMap ();
		}
		
		Sprite thisComponent = null;
		if (components.TryGetValue(block, out thisComponent)) {
			return thisComponent;
		}
		return null;
	}
	
    /// <summary>
    /// Each character here is a cell value in room strings. The null check keeps the map from being
    /// rebuilt, and Dictionary.Add would throw on a second build.
    /// </summary>
    public Dictionary<char, Sprite> getComponentMap() {
		if (components == null) {
        	components = new Dictionary<char, Sprite>();
        	//assign characters to tiles
    		addComponent("Blocks/empty_space", ' ');
    		addComponent("Blocks/mud_block", '#');
    		addComponent("Blocks/mud_block_with_star", 'W');
    		addComponent("Blocks/mud_block_with_key", 'J');
    		addComponent("Blocks/boulder", 'B');
			addComponent("Blocks/boulder_with_star", 'E');
    		addComponent("Blocks/boulder_with_key", 'Y');
    		addComponent("Blocks/diamond", 'V');
    		addComponent("Blocks/unbreakable_block", 'O');
			addComponent("Blocks/magic_gem", 'F');
			addComponent("Blocks/box", 'X');
			addComponent("Blocks/box_with_star", 'Q');
			addComponent("Blocks/box_with_key", 'G');
			addComponent("Blocks/box_with_life", '%');
    		addComponent("Blocks/box_with_time", '$');
    		addComponent("Blocks/extra_life", 'H');
    		addComponent("Blocks/time_add", 'T');
    		addComponent("Blocks/key", 'K');
    		addComponent("Blocks/door_exit", '!');
    		addComponent("Blocks/door", '?');
    		addComponent("Blocks/upward_spike", 'U');
    		addComponent("Blocks/downward_spike", 'D');
    		addComponent("Blocks/right_spike", 'R');
    		addComponent("Blocks/left_spike", 'L');
    		addComponent("Blocks/block_with_spike_move_up", 'A');
    		addComponent("Blocks/block_with_spike_move_down", 'S');
    		addComponent("Blocks/block_with_spike_move_right", 'Z');
    		addComponent("Blocks/block_with_spike_move_left", 'C');
			addComponent("Blocks/disappearing_block_reverse", '9');
		    addComponent("Blocks/disappearing_block", '0');
		    addComponent("Blocks/block_with_spike_toggle_down_reverse", '1');
		    addComponent("Blocks/block_with_spike_toggle_up_reverse", '2');
		    addComponent("Blocks/block_with_spike_toggle_left_reverse", '3');
		    addComponent("Blocks/block_with_spike_toggle_right_reverse", '4');
		    addComponent("Blocks/block_with_spike_toggle_down", '5');
		    addComponent("Blocks/block_with_spike_toggle_up", '6');
      		addComponent("Blocks/block_with_spike_toggle_left", '7');
		    addComponent("Blocks/block_with_spike_toggle_right", '8');
		    addComponent("Blocks/spike_switch", 'M');
			addComponent("Blocks/gear", '@');
			addComponent("Blocks/chest", '^');
			addComponent("Blocks/chest_with_through_block", '&');
			addComponent("Blocks/chest_with_invulnerable_block", '_');
			addComponent("Blocks/chest_with_speed_block", '(');
			addComponent("Blocks/chest_with_slow_block", ')');
			addComponent("Blocks/through_block", '.');
			addComponent("Blocks/invulnerable_block", ',');
			addComponent("Blocks/speed_block", '>');
			addComponent("Blocks/slow_block", '<');
			addComponent("Blocks/star", '*');
			addComponent("Blocks/display_background", '-');
		}
        return components;
    }
    
    void addComponent(string resourceName, char index) {
        Sprite thisComponent = Resources.Load<Sprite>(resourceName);
        // Resources.Load returns null for a missing path, and that null is stored under the
        // character. Each character may appear only once, or Add throws.
        components.Add(index, thisComponent);
    }
	
	//displaying levels
	
	void Start () {
		if (stopMenuMusic != null) {
			stopMenuMusic();
		}
		if (setPlayback != null) {
			setPlayback("play");
		}
		
		addedBuffer = false;
		//create levelObjects array of game objects
		levelObjects = new GameObject[Globals.xGrids * Globals.yGrids];
		
		// The 21 '-' characters on each side are background cells. getRoomString later skips the
		// first and last xGrids cells.
		displayLevel("---------------------" + BuiltRooms.getRoomString(BuilderGlobals.currentlyEditingRoom, false) + "---------------------");
	}

    void displayLevel(string levelString) {
		
		// Defaults are applied before the loop increments the key, entry, exit and star counts.
		BuilderGlobals.setDefaults();
		
        char[] levelValues = levelString.ToCharArray();
		
        Dictionary<char, Sprite> components = getComponentMap();
        
        GameObject selectableBlock = Resources.Load("editable_block") as GameObject;
		
		Sprite componentValue = null;
		int blocksChanged = 0;
       
        for (int x = 0; x < Globals.xGrids; x++) {
            for (int y = 0; y < Globals.yGrids; y++) {
                
                // Row-major order: with 21 columns, cell (2, 1) is index 23. The string must hold
                // at least xGrids * yGrids characters or indexing throws.
                int index = y * Globals.xGrids + x;
                char currentValue = levelValues[index];
				
				// Blocks carrying a key count as keys, and star-carrying blocks count as stars.
				// The else-if chain adds each cell to at most one tally.
				if (currentValue == 'K' ||
					currentValue == 'J' ||
					currentValue == 'Y' ||
					currentValue == 'G') {
					
					BuilderGlobals.numberOfKeys++;
				} else if (currentValue == '?' ){
					
					BuilderGlobals.numberOfEntries++;
					
				} else if (currentValue == '!'){
					
					BuilderGlobals.numberOfExits++;
					
				} else if (currentValue == '*' ||
					currentValue == 'W' ||
					currentValue == 'E' ||
					currentValue == 'Q' ) {
					
					BuilderGlobals.numberOfStars++;
				}
				
                // A character missing from the map gets no tile, and its levelObjects slot stays
                // empty.
                if (components.TryGetValue(currentValue, out componentValue)) {
                    GameObject current_tile;
                    current_tile = Instantiate(selectableBlock,
                                               Globals.levelGridPosition(x, y),
                                               selectableBlock.transform.rotation) as GameObject;
                    //give the block a name so that you can return it to its correct place when its position is changed
                    int blockname = y * Globals.xGrids + x;
                    //sets the texture and the character for character's information
					BlockSelection blockSelect = current_tile.GetComponent<BlockSelection>();
					// The same index is passed as the block's name so the tile can be returned to
					// its cell.
					blockSelect.setBlock(currentValue, componentValue, blockname);
                    //saved for getting the level info
					levelObjects[blockname] = current_tile;
                }
            }
        }
		
		if (!addedBuffer) {
			addBufferBlocksIfNecessary ();
		}
		
	    // Raised only after every tile exists, so the selection popup sees the finished grid.
	    if (initializeSelectionPopup != null) {
			initializeSelectionPopup();
		}
    }
	
	/// <summary>
	/// Concatenates each tile's current character, skipping the first and last xGrids cells. For
	/// example, a 10 by 4 grid has 40 cells; i runs from 10 to 29 and gives 20 characters.
	/// </summary>
	string getRoomString (){
		string roomString = string.Empty;
		// With one row or fewer there is nothing between the padding, so an empty string is
		// returned.
		if (levelObjects.Length > Globals.xGrids) {
			for (int i = Globals.xGrids; i < levelObjects.Length - Globals.xGrids; i++) {
				BlockSelection block = levelObjects[i].GetComponent<BlockSelection>();
				roomString += block.getCurrentBlock();
			}
		}
		return roomString;
	}
	
	/// <summary>
	/// Chooses extra columns from the aspect ratio: above 1.45 and below 1.6 gives 3 per side, from
	/// 1.6 to below 1.8 gives 7, and anything else gives none. For a ratio of 1.7, columns -7 to -1
	/// and xGrids to xGrids + 6 each get yGrids background copies.
	/// </summary>
	void addBufferBlocksIfNecessary () {
		float aspectRatio = Globals.getCurrentAspectRatio();
		int xStart = 0;
		if (aspectRatio > 1.45f && aspectRatio < 1.6f) {
			xStart = -3;
		} if (aspectRatio >= 1.6f && aspectRatio < 1.8f) {
			xStart = -7;
		}
		
		if (xStart != 0) {
			//count off the markers
			for (int i = xStart; i < 0; i++) {
				for (int j = 0; j < Globals.yGrids; j++) {
					GameObject obj_background = Instantiate(backgroundFill,
	                                           Globals.levelGridPosition(i, j),
	                                           backgroundFill.transform.rotation) as GameObject;
				}
			}
			//add markers if needed 
			for (int i = Globals.xGrids; i < Globals.xGrids + Mathf.Abs(xStart); i++) {
				for (int j = 0; j < Globals.yGrids; j++) {
					GameObject obj_background = Instantiate(backgroundFill,
	                                           Globals.levelGridPosition(i, j),
	                                           backgroundFill.transform.rotation) as GameObject;
				}
			}
		}
	}
	
}
